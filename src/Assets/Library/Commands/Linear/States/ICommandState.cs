using sydaVio.StateMachine;

namespace sydaVio.Command.Liniar.States
{
    public interface ICommandState : IBaseState
    {
        void OnFrameUpdate();
        void ExecuteNextCommand();
    }
}
