/*
 * State that runs the head of the owner's CommandsList: it tries the first command on entry and
 * again on each frame update, and once Execute returns true it removes that command and switches
 * to NoCommandState.
 */
namespace sydaVio.Command.Liniar.States
{
    internal sealed class ExecuteCommandState<T> : ACommandState<T> where T : Util.HelperExecutionRunner
    {
        public ExecuteCommandState(LiniarCommandManager<T> item) : base(item)
        {
        }

        public override void Disabled()
        {
        }


        public override void Enabled()
        {
            // An empty list would make CommandsList[0] throw, so entering with no commands hands
            // control straight back to the idle state.
            if (StateOwner.CommandsList.Count == 0)
            {
                GotoState<NoCommandState<T>>();
                return;
            }
            ExecuteCommand();
        }

        public override void Enabled(Observer.Pack pack)
        {
        }

        //update methods

        public override void OnFrameUpdate()
        {
            ExecuteCommand();
        }

        private void ExecuteCommand()
        {
            if (StateOwner.CommandsList[0].Execute())
            {
                StateOwner.CommandsList.RemoveAt(0);
                GotoState<NoCommandState<T>>();
            }
        }
    }
}
