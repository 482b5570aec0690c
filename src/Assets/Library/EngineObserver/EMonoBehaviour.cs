/*
 * Gives MonoBehaviour subclasses an observer list. AddEventListener runs the lock permission check
 * and skips handlers already subscribed, RemoveEventListener takes handlers off, and DispatchEvent
 * calls every handler synchronously with the component as sender.
 */
using System;
using System.Linq;
using sydaVio._Lock;
using UnityEngine;

namespace sydaVio.Observer.Unity
{
    [Author( "Jordan Pike", Version = 1.1 )]
    public abstract class EMonoBehaviour : MonoBehaviour
    {
        protected event ChangedEventHandler EventListener;

        public void AddEventListener( ChangedEventHandler observer )
        {
            UnityKeyLock.AccessPermitCheck();

            // Contains compares delegates by equality, so adding the same handler twice leaves a
            // single subscription.
            if( EventListener != null &&
                EventListener.GetInvocationList().Contains( observer ) )
            {
                return;
            }

            EventListener += observer;
        }

        public void RemoveEventListener( ChangedEventHandler observer )
        {
            EventListener -= observer;
        }

        public void DispatchEvent( ERespond e )
        {
            if( EventListener != null )
            {
                EventListener( this, e );
            }
        }
    }
}
