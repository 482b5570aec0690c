using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace sydaVio.EventSystem
{
    [Author("Jordan Miles", Version = 1)]
    public class EventDispatcher : IEventDispatcher
    {
        [NotNull] private readonly Dictionary<object, List<EventCallback>> _eventListeners =
            new Dictionary<object, List<EventCallback>>();

        [NotNull] private readonly List<EventCallback> _gEventListeners = new List<EventCallback>();

        /// <summary>
        /// Global event listener
        /// </summary>
        /// <param name="listener">Action when event fired</param>
        public void AddGlobalListener(EventCallback listener)
        {
            _gEventListeners.Add(listener);
        }

        public void RemoveGlobalListener(EventCallback listener)
        {
            _gEventListeners.Remove(listener);
        }

        /// <summary>
        /// Common add event listener fucntion
        /// </summary>
        /// <param name="eventType">Event Type</param>
        /// <param name="listener">Action when event fired</param>
        public void AddEventListener(object eventType, EventCallback listener)
        {
            if (!_eventListeners.ContainsKey(eventType))
                _eventListeners[eventType] = new List<EventCallback>();
            // The same listener can be added twice and is then called twice. Remove drops one
            // occurrence per call.
            _eventListeners[eventType].Add(listener);
        }

        public void RemoveEventListener(object eventType, EventCallback listener)
        {
            if (!_eventListeners.ContainsKey(eventType))
                return;

            _eventListeners[eventType].Remove(listener);
            // Dropping the empty list keeps HasEventListener true only while at least one listener
            // remains.
            if (_eventListeners[eventType].Count == 0)
                _eventListeners.Remove(eventType);
        }

        /// <summary>
        /// Processing event
        /// </summary>
        /// <param name="e">Event</param>
        public virtual void DispatchEvent(BaseEvent e)
        {
            // Global listeners run before typed ones. The array snapshot lets a listener add or
            // remove listeners during dispatch without breaking the loop.
            foreach (var listener in _gEventListeners.ToArray())
                try
                {
                    listener(e);
                }
                catch (Exception exception)
                    // to not break work
                {
                }

            // The typed list is read after the global listeners ran, so a listener they added for
            // this type is called in the same dispatch. A null e.Type makes ContainsKey throw.
            if (!_eventListeners.ContainsKey(e.Type)) return;

            List<EventCallback> listeners = _eventListeners[e.Type];
            foreach (var listener in listeners.ToArray())
                try
                {
                    listener(e);
                }
                catch (Exception exception)
                    // to not break work
                {
                }
        }

        public bool HasEventListener(object eventType)
        {
            return _eventListeners.ContainsKey(eventType);
        }
    }
}
