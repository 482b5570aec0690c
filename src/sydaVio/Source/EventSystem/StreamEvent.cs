/*
 * Event for stream dispatch that always passes a null target to BaseEvent and carries any Data
 * payload instead.
 */
namespace sydaVio.EventSystem.Streams
{
    [Author("Jordan Miles", Version = 1)]
    public class StreamEvent : BaseEvent
    {
        private readonly object _data;

        public StreamEvent(object eventType, object data)
            : base(eventType, null)
        {
            _data = data;
        }

        public object Data
        {
            get { return _data; }
        }
    }
}
