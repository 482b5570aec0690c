/*
 * Writes an object graph to a file with BinaryFormatter and reads it back from a file or from a
 * Unity TextAsset. Every formatter here uses VersionDeserializationBinder, so each read resolves
 * types through its checks. A file read reports a missing or empty file through
 * DeserializeResultType instead of throwing; any other failure, such as a rejected type, reaches
 * the caller as an exception.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace sydaVio.Utils.Serializations
{
    public static class BinarySerializer
    {
        public static void Serialize( object obj, string fileName )
        {
            // FileMode.Create replaces the contents of any existing file with this name.
            var destination = new FileStream( fileName, FileMode.Create );

            var serializer = new BinaryFormatter{ Binder = new VersionDeserializationBinder() };

            try
            {
                serializer.Serialize( destination, obj );
            }
            finally
            {
                destination.Close();
            }
        }

        public static DeserializeResult Deserialize( string fileName )
        {
            if( !File.Exists( fileName ) )
            {
                return new DeserializeResult{ Data = null, Type = DeserializeResultType.FileNotFound };
            }
            // A zero-length file is reported instead of being passed to the formatter, which would
            // throw on an empty stream.
            if( new FileInfo( fileName ).Length == 0 )
            {
                return new DeserializeResult{ Data = null, Type = DeserializeResultType.FileEmpty };
            }

            var source = new FileStream( fileName, FileMode.Open );
            object item = null;

            BinaryFormatter deserializer;
            try
            {
                deserializer = new BinaryFormatter{ Binder = new VersionDeserializationBinder() };
                item = deserializer.Deserialize( source );
            }
            finally
            {
                // The stream is closed even when Deserialize throws, and the exception still
                // propagates.
                source.Close();
            }

            return new DeserializeResult{ Data = item, Type = DeserializeResultType.Success };
        }

        /// <summary>
        /// There is no missing or empty check for TextAsset bytes, so the result is either Success
        /// or an exception.
        /// </summary>
        public static DeserializeResult Deserialize( TextAsset textAsset )
        {
            Stream memoryStream = new MemoryStream( textAsset.bytes );

            BinaryFormatter deserializer = new BinaryFormatter{ Binder = new VersionDeserializationBinder() };
            object item = deserializer.Deserialize( memoryStream );

            return new DeserializeResult{ Data = item, Type = DeserializeResultType.Success };
        }
    }
}
