/*
 * Idle state of the LiniarCommandManager: on entry it moves to ExecuteCommandState if commands are
 * queued, ExecuteNextCommand makes that switch on request, and frame updates call the owner's
 * Release only when selfDestruct was set.
 */
namespace sydaVio.Command.Liniar.States
{
    internal sealed class NoCommandState<T> : ACommandState<T> where T : Util.HelperExecutionRunner
    {
        private readonly bool _selfDestruct;

        public NoCommandState(LiniarCommandManager<T> item, bool selfDestruct) : base(item)
        {
            _selfDestruct = selfDestruct;
        }

        public override void Disabled()
        {
        }

        public override void Enabled()
        {
            // After ExecuteCommandState removes a finished command and returns here, any remaining
            // commands start at once, so a queue runs back to back.
            if (StateOwner.CommandsList.Count > 0)
            {
                ExecuteNextCommand();
            }
        }

        public override void Enabled(Observer.Pack pack)
        {
        }

        public override void ExecuteNextCommand()
        {
            GotoState<ExecuteCommandState<T>>();
        }

        //update methods

        public override void OnFrameUpdate()
        {
            if (_selfDestruct)
            {
                StateOwner.Release();
            }
        }
    }
}
