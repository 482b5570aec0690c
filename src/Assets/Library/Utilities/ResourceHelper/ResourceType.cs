/*
 * Lists the three asset kinds that ResourceFactory can load and convert.
 */
namespace sydaVio.Utils.ResourceHelper
{
    public enum ResourceType
    {
        Prefab,
        Xml,
        Texture2D
    }
}
