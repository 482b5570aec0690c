/*
 * Declares a contract for registering callbacks globally or under any object used as an event-type
 * key, dispatching BaseEvent instances, and checking whether a key has listeners.
 */
namespace sydaVio.EventSystem
{
    public interface IEventDispatcher
    {
        void AddGlobalListener( EventCallback listener );

        void RemoveGlobalListener( EventCallback listener );

        void AddEventListener( object eventType, EventCallback listener );

        void RemoveEventListener( object eventType, EventCallback listener );

        void DispatchEvent( BaseEvent e );

        bool HasEventListener( object eventType );
    }

    public delegate void EventCallback( BaseEvent e );
}
