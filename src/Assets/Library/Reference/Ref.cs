/*
 * Wraps a getter and an optional setter, so reading or writing Value runs those delegates.
 */
using System;

namespace sydaVio.Reference
{
    [Author( "Jordan Pike", Version = 1.1 )]
    public class Ref< T >
    {
        private readonly Func<T> _getter;
        private readonly Action<T> _setter;

        public Ref( Func<T> getter, Action<T> setter )
        {
            _getter = getter;
            _setter = setter;
        }

        /// <summary>
        /// Use when intended to be an alias.
        /// WARNING !!!
        /// </summary>
        public Ref( Func<T> getter )
        {
            // No setter is stored, so Value is read-only here; assigning it invokes a null
            // delegate and throws NullReferenceException.
            _getter = getter;
        }

        public T Value
        {
            get { return _getter(); }
            set { _setter( value ); }
        }
    }
}
