/*
 * Shared base for the LiniarCommandManager states, typed to that manager; both the frame-update
 * hook and the next-command hook do nothing by default, so subclasses override only the ones they
 * need.
 */
namespace sydaVio.Command.Liniar.States
{
    public abstract class ACommandState<T> : StateMachine.ABaseState<LiniarCommandManager<T>, ACommandState<T>, ICommandState>, ICommandState where T : Util.HelperExecutionRunner
    {
        public ACommandState(LiniarCommandManager<T> item) : base(item)
        {
        }

        public virtual void OnFrameUpdate()
        {
        }

        public virtual void ExecuteNextCommand()
        {
        }
    }
}
