/*
 * States for a state machine derive from this class, and each one keeps a reference to the owner
 * whose current state it changes. GotoState disables the owner's current state and records it as
 * PreviousState, then stores the new state and enables it, optionally passing a Pack. The generic
 * overload looks for the target in AvailableStates by exact runtime type and logs an exception
 * when none matches.
 */
using System;
using sydaVio._Lock;
using sydaVio.Observer;
using UnityEngine;
using sydaVio.Utils;

namespace sydaVio.StateMachine
{
    [Author( "Jordan Pike", Version = 1.3 )]
    public abstract class ABaseState< T, U, TU > : IBaseState where T : class, IStateObject< TU > where U : TU where TU : class, IBaseState
    {
        protected readonly T StateOwner;
        private U[] _availableStates;

        protected ABaseState( T item )
        {
            UnityKeyLock.AccessPermitCheck();

            StateOwner = item;
        }

        /// <summary>
        /// This is set from outside but read only by this class and its subclasses;
        /// GotoState&lt;TState&gt; searches it, so it must be assigned before that call.
        /// </summary>
        public U[] AvailableStates
        {
            protected get { return _availableStates; }
            set { _availableStates = value; }
        }

        /// <summary>
        /// The explicit implementations forward interface calls to the abstract hooks, so the
        /// machine calls Enable and Disable through IBaseState while subclasses override Enabled
        /// and Disabled.
        /// </summary>
        void IBaseState.Enable()
        {
            Enabled();
        }

        void IBaseState.Enable( Pack e )
        {
            Enabled( e );
        }

        void IBaseState.Disable()
        {
            Disabled();
        }

        public abstract void Enabled();

        public abstract void Enabled( Pack data );

        public abstract void Disabled();

        protected void GotoState( U state )
        {
            // On the first transition there is no current state, so nothing is disabled and
            // PreviousState keeps its old value.
            if( StateOwner.CurrentState != null )
            {
                StateOwner.PreviousState = StateOwner.CurrentState;
                StateOwner.CurrentState.Disable();
            }

            // The owner is updated before Enable runs, so the new state is already CurrentState
            // while it enables.
            StateOwner.CurrentState = state;
            StateOwner.CurrentState.Enable();
        }

        protected void GotoState( U state, Pack data )
        {
            if( StateOwner.CurrentState != null )
            {
                StateOwner.PreviousState = StateOwner.CurrentState;
                StateOwner.CurrentState.Disable();
            }

            StateOwner.CurrentState = state;
            StateOwner.CurrentState.Enable( data );
        }

        protected void GotoState< TState >()
        {
            foreach( var state in AvailableStates )
            {
                // The match is on exact runtime type, so a subclass of TState in the list is not
                // picked; the first match wins.
                if( IsAvailableType< TState >( state ) )
                {
                    GotoState( state );
                    return;
                }
            }

            // This is reached only when no available state has type TState; the exception is
            // logged rather than thrown, and the current state is left unchanged.
            LogException( "GotoState" );
        }

        protected void LogException( string methodName )
        {
            Debug.LogException( new Exception( GetMessage( methodName ) ) );
        }

        private string GetMessage( string methodName )
        {
            // For example, methodName GotoState in a state class named Idle gives "Exception in
            // GotoState for state Idle".
            return "Exception in " + methodName + " for state " + GetType().Name;
        }

        #region Class_StaticMethods

        private static bool IsAvailableType< TState >( U state )
        {
            return state.GetType() == typeof( TState );
        }

        private static bool IsAvailableInstance< TState >( U state )
        {
            return state.GetType() == typeof( TState );
        }

        #endregion
    }
}
