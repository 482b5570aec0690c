/*
 * Carries an untyped array of parameters as one value.
 */
using System;

namespace sydaVio.Observer
{
    [Author( "Jordan Pike", Version = 1.0 )]
    public struct Pack
    {
        public object[] Parameters;
    }
}
