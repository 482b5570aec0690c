/*
 * Holds a current state and a previous state of type TW.
 */
namespace sydaVio.StateMachine
{
    public interface IStateObject< TW >
    {
        TW CurrentState { get; set; }
        TW PreviousState { get; set; }
    }
}
