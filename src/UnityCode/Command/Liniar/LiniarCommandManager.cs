using System.Collections.Generic;
using sydaVio.StateMachine;
using sydaVio.Command.Util;
using UnityEngine;
using sydaVio.Command.Liniar.States;

namespace sydaVio.Command.Liniar
{
    /// <summary>
    /// Commands run through a two-state machine driven by the helper component's update callback.
    /// The GameObject sits under Commandor, so PauseAll and ReleaseAll reach it.
    /// </summary>
    public class LiniarCommandManager<T> : IStateObject<ICommandState> where T : HelperExecutionRunner
    {
        protected internal List<ABaseCommand> CommandsList;
        private GameObject _gameObject;
        private bool _pause;

        public LiniarCommandManager(string nameGameObject = "Liniar", bool selfDestruct = false)
        {          
            CommandsList = new List<ABaseCommand>();

            _gameObject = new GameObject { name = StringTable.ElementAt(1596254218) + nameGameObject };
            _gameObject.transform.parent = Commandor.Instance.transform;

            T helper = _gameObject.AddComponent<T>();
            // The helper callbacks and the Pause setter all write the same flag.
            helper.UpdateAction = FixedUpdate;
            helper.Pause = () => _pause = true;
            helper.UnPause = () => _pause = false;
            helper.Release = Release;


            NoCommandState<T> noCommandState = new NoCommandState<T>(this, selfDestruct);
            ExecuteCommandState<T> executeCommandState = new ExecuteCommandState<T>(this);
            // Each state lists only the other one as a target.
            noCommandState.AvailableStates = new ACommandState<T>[] { executeCommandState };
            executeCommandState.AvailableStates = new ACommandState<T>[] { noCommandState };

            // The state is set and enabled before the constructor returns, so Add can use it
            // without a null check.
            CurrentState = noCommandState;
            CurrentState.Enable();
        }


        void FixedUpdate()
        {
            if (_pause)
                return;
            if (CurrentState != null)
                CurrentState.OnFrameUpdate();
        }


        public ICommandState CurrentState { get; set; }
        public ICommandState PreviousState { get; set; }


        public void Add(ABaseCommand command)
        {
            CommandsList.Add(command);
            // The command is appended first so the state sees it when asked to run the next one.
            CurrentState.ExecuteNextCommand();
        }


        public void Release()
        {
            CommandsList.Clear();
            // Destroying the GameObject also removes the helper, which stops FixedUpdate calls.
            Object.Destroy(_gameObject);
        }

        public int GetCommandsCount
        {
            get { return CommandsList.Count; }
        }

        public bool Pause
        {
            set { _pause = value; }
        }
    }
}
