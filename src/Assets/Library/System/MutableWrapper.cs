/*
 * Holds a value of type T in a reference object whose Value can be reassigned, and runs the lock
 * permission check on construction.
 */
using sydaVio._Lock;

namespace sydaVio.Utils
{
    [Author( "Jordan Pike", Version = 1.0 )]
    public class MutableWrapper< T >
    {
        private T _value;

        public MutableWrapper( T value )
        {
            UnityKeyLock.AccessPermitCheck();

            Value = value;
        }

        public T Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
