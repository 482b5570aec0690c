/*
 * Loads a TextAsset at construction, deserializes its bytes with XmlSerializer into T, and stores
 * the result as MilledResource.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using sydaVio.Utils.ResourceHelper.AbstractClasses;
using UnityEngine;

namespace sydaVio.Utils.ResourceHelper.Products
{
    public class XmlResource< T > : AResource< T >
    {
        public XmlResource( string path )
            : base( path )
        {
            TextAsset xmlTextAsset = Load< TextAsset >();
            DeserializeTextAsset( xmlTextAsset );
        }

        private void DeserializeTextAsset( TextAsset xmlTextAsset )
        {
            // Raw bytes let XmlReader detect the encoding itself; if the asset is missing,
            // xmlTextAsset is null and reading bytes throws.
            var stream = new MemoryStream( xmlTextAsset.bytes );
            var deserializer = new XmlSerializer( typeof( T ) );

            using( XmlReader reader = XmlReader.Create( stream ) )
            {
                // Deserialize throws InvalidOperationException when the XML does not match T.
                var item = (T)deserializer.Deserialize( reader );
                MilledResource = item;
            }
        }
    }
}
