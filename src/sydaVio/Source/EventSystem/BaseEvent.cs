/*
 * Read-only event that carries a type key and a target, both stored as plain objects; the
 * constructor calls UnityKeyLock.AccessPermitCheck before storing them.
 */
using sydaVio._Lock;

namespace sydaVio.EventSystem
{
    [Author("Jordan Miles", Version = 1)]
    public class BaseEvent
    {
        private readonly object _type;
        private readonly object _target;

        public BaseEvent(object eventType, object target)
        {
            UnityKeyLock.AccessPermitCheck();
            _type = eventType;
            _target = target;
        }

        public object Type
        {
            get { return _type; }
        }

        public object Target
        {
            get { return _target; }
        }
    }
}
