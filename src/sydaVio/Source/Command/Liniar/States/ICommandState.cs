/*
 * Hooks a command state exposes beyond the base state: per-frame update and advancing to the next
 * command.
 */
namespace sydaVio.Command.Liniar.States
{
    public interface ICommandState : StateMachine.IBaseState
    {
        void OnFrameUpdate();

        void ExecuteNextCommand();
    }
}
