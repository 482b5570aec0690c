using System;
using System.Linq;
using System.Threading;
using sydaVio._Lock;
namespace sydaVio.Observer
{
    [Author("Jordan Miles", Version =1.1)]
    public abstract class EObject
    {

        private ChangedEventHandler _changedEvent;

        protected EObject()
        {
        }


        protected event ChangedEventHandler EventListener
        {
            add
            {
                ChangedEventHandler prev;
                ChangedEventHandler current = _changedEvent;
                // Retry until no other thread changed the delegate between the read and the
                // exchange, so concurrent adds or removes are never lost.
                do
                {
                    prev = current;                    
            ChangedEventHandler processed = (ChangedEventHandler)Delegate.Combine(prev, value);
                    current = Interlocked.CompareExchange(ref _changedEvent, processed, prev);
                } while (current != prev);
            }

            remove
            {
                ChangedEventHandler prev;
                ChangedEventHandler current=_changedEvent;
                do
                {
                    prev =  current;
            ChangedEventHandler processed=(ChangedEventHandler)Delegate.Remove(prev, value);
                    current = Interlocked.CompareExchange(ref _changedEvent, processed, prev);
                } while (current != prev);
            }
        }

        public void AddEventListener(ChangedEventHandler observer)
        {
            UnityKeyLock.AccessPermitCheck();
            // Observers already in the invocation list are skipped, so an observer runs once per
            // dispatch however often it is added.
            if (_changedEvent == null ||
                !_changedEvent.GetInvocationList().Contains(observer))
            {
                EventListener += observer;
            }
        }

        public void RemoveEventListener(ChangedEventHandler observer)
        {
            // Removing an observer that is not registered leaves the chain unchanged. Removing the
            // last one sets it to null.
            EventListener -= observer;
        }

        public void DispatchEvent(ERespond e)
        {
            // The local copy keeps a concurrent removal that nulls the field from causing a null
            // call after the check.
            ChangedEventHandler ev = _changedEvent;
            if (ev != null)
            {
                ev(this, e);
            }
        }
    }
}
