/*
 * Stores a body of type T with current and previous IBaseState values; SetAsFirstState installs a
 * starting state and enables it.
 */
using UnityEngine;

namespace sydaVio.StateMachine.TODO
{
    public abstract class AsmObj< T, U > : IStateObject< U > where U : IBaseState
    {
        public T Body;
        private U _currentState;
        private U _previousState;

        #region Implementation of IStateObject< U >

        public U CurrentState
        {
            get { return _currentState; }
            set { _currentState = value; }
        }

        public U PreviousState
        {
            get { return _previousState; }
            set { _previousState = value; }
        }

        #endregion

        #region Public_Methods

        public void SetAsFirstState( U state )
        {
            // PreviousState is not changed; the state is assigned before Enable, so CurrentState
            // already refers to it while Enable runs.
            CurrentState = state;
            CurrentState.Enable();
        }

        #endregion
    }
}
