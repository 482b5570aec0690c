/*
 * Base for loaded resources: subclass constructors call Load to fetch the asset at the stored
 * Resources path, then set MilledResource.
 */
using UnityEngine;

namespace sydaVio.Utils.ResourceHelper.AbstractClasses
{
    public abstract class AResource< TU >
    {
        private readonly string _path;

        protected AResource( string path )
        {
            _path = path;
        }

        public TU MilledResource { get; protected set; }

        protected T Load< T >() where T : Object
        {
            return (T)Resources.Load( _path );
        }
    }
}
