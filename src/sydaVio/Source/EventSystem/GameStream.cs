using sydaVio._Lock;
namespace sydaVio.EventSystem.Streams
{
    [Author("Jordan Miles", Version = 1.1)]
    public static class GameStream<T>
    {
        private static readonly EventDispatcher EventDispatcher = new EventDispatcher();

        /// <summary>
        /// Global event listener
        /// </summary>
        /// <param name="listener">Action when event fired</param>
        public static void AddGlobalListener(EventCallback listener)
        {
            UnityKeyLock.AccessPermitCheck();
            EventDispatcher.AddGlobalListener(listener);
        }

        public static void RemoveGlobalListener(EventCallback listener)
        {
            EventDispatcher.RemoveGlobalListener(listener);
        }

        /// <param name="eventType"> Event Type</param>
        /// <param name="listener"> Action when event fired</param>
        public static void AddEventListener(T eventType, EventCallback listener)
        {
            EventDispatcher.AddEventListener(eventType, listener);
        }

        /// <summary>
        /// Removes the listener of the event type
        /// </summary>
        /// <param name="eventType"> Event Type</param>
        /// <param name="listener"> It will delete this Action</param>
        public static void RemoveEventListener(T eventType, EventCallback listener)
        {
            EventDispatcher.RemoveEventListener(eventType, listener);
        }

        /// <summary>
        /// Dispatches the event to its listeners
        /// </summary>
        /// <param name="e"> The event to dispatch</param>
        public static void DispatchEvent(StreamEvent e)
        {
            EventDispatcher.DispatchEvent(e);
        }

        public static void DispatchEvent(T eventType, object data = null)
        {
            EventDispatcher.DispatchEvent(new StreamEvent(eventType, data));
        }

        public static bool HasEventListener(T eventType)
        {
            return EventDispatcher.HasEventListener(eventType);
        }
    }
}
