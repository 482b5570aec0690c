/*
 * Declares loading a resource of result type T by path and kind.
 */
using sydaVio.Utils.ResourceHelper.AbstractClasses;

namespace sydaVio.Utils.ResourceHelper
{
    public interface IResourceFactory
    {
        AResource< T > LoadResource< T >( string path, ResourceType type );
    }
}
