/*
 * Loads a Texture2D at construction and exposes it as MilledResource, cast to T through object; an
 * incompatible T throws InvalidCastException.
 */
using sydaVio.Utils.ResourceHelper.AbstractClasses;
using UnityEngine;

namespace sydaVio.Utils.ResourceHelper.Products
{
    public class Texture2dResource< T > : AResource< T >
    {
        public Texture2dResource( string path )
            : base( path )
        {
            var asset = Load< Texture2D >();
            MilledResource = (T)( (object)asset );
        }
    }
}
