/*
 * Singleton factory that maps a ResourceType to the matching AResource subclass. Each subclass
 * loads and converts its asset in its constructor, so LoadResource finishes all loading
 * synchronously before it returns.
 */
using sydaVio.Utils.ResourceHelper.AbstractClasses;
using sydaVio.Utils.ResourceHelper.Products;
using sydaVio.Utils.Singletons;
using UnityEngine;

namespace sydaVio.Utils.ResourceHelper
{
    public class ResourceFactory : SingletonObject< ResourceFactory >, IResourceFactory
    {
        #region Implementation of IResourceFactory

        public AResource< TU > LoadResource< TU >( string path, ResourceType type )
        {
            AResource< TU > resource = null;

            switch( type )
            {
            case ResourceType.Xml:
                resource = new XmlResource< TU >( path );
                break;
            case ResourceType.Prefab:
                resource = new PrefabResource< TU >( path );
                break;
            case ResourceType.Texture2D:
                resource = new Texture2dResource< TU >( path );
                break;
            // Reached only for an integer cast outside the enum, such as (ResourceType)5; the
            // error is logged and null is returned, so callers must check the result.
            default:
                Debug.LogError( "Invalid type " + type );
                break;
            }

            return resource;
        }

        #endregion
    }
}
