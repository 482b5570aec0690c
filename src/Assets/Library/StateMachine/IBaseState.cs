using sydaVio.Observer;

namespace sydaVio.StateMachine
{
    public interface IBaseState
    {
        void Enable(); // called when gets active

        void Enable( Pack data ); // called when gets active and needed custom data

        void Disable(); // called when loses it's operability
    }
}
