/*
 * Base class that tags a message with an Enum type, set once in the constructor and exposed
 * read-only through EnumType.
 */
using System;
namespace sydaVio.Observer
{
    [Author("Jordan Miles", Version = 1.2)]
    public abstract class EBase
    {
        private Enum _type;

        protected EBase(Enum type)
        {
            SetEnumType(type);
        }

        public Enum EnumType
        {
            get { return _type; }
        }

        private void SetEnumType(Enum e)
        {
            _type = e;
        }
    }
}
