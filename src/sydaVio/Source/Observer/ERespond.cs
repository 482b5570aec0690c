/*
 * Observer message that adds an optional data payload and an optional callback to the Enum type
 * from EBase; the constructors set type and data, type and callback, or all three, and leave the
 * rest null.
 */
using System;
namespace sydaVio.Observer
{
    [Author("Jordan Miles", Version = 1.3)]
    public class ERespond: EBase
    {
        private object _data;
        private Action<Object> _methOut;

        public ERespond(Enum type, Object data = null) : base(type)
        {
            SetData(data);
        }

        public ERespond(Action<Object> methOut, Enum type) : base(type)
        {
            this.MethOut = methOut;
        }

        public ERespond(Action<Object> methOut, Object data, Enum type) : base(type)
        {
            SetData(data);
            this.MethOut = methOut;
        }

        public Object Data
        {
            get { return _data; }
        }

        private void SetData(Object obj)
        {
            _data = obj;
        }

        /// <summary>
        /// The only member that can be set after construction, so a callback can be attached or
        /// replaced later.
        /// </summary>
        public Action<Object> MethOut
        {
            get { return _methOut; }
            set { _methOut = value; }
        }
    }
}
