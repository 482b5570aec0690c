/*
 * Loads a GameObject at construction and exposes it as MilledResource.
 */
using sydaVio.Utils.ResourceHelper.AbstractClasses;
using UnityEngine;

namespace sydaVio.Utils.ResourceHelper.Products
{
    public class PrefabResource< T > : AResource< T >
    {
        public PrefabResource( string path )
            : base( path )
        {
            var asset = Load< GameObject >();
            // Casting through object lets generic T compile, but a T incompatible with GameObject
            // throws InvalidCastException.
            MilledResource = (T)( (object)asset );
        }
    }
}
