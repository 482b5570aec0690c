/*
 * A serialization binder that resolves each type name read from a binary stream and rejects types
 * outside an allow list. The name is first looked up in the executing assembly, so data written
 * with another version of that assembly still binds; after that it falls back to the assembly
 * named in the stream. A type that is not found or not allowed raises SerializationException,
 * which aborts the whole read.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using UnityEngine;

namespace sydaVio.Utils.Serializations
{
    public sealed class VersionDeserializationBinder : SerializationBinder
    {
        public override Type BindToType( string assemblyName, string typeName )
        {
            // If either name is empty, null is returned and the formatter uses its default
            // binding.
            if( !string.IsNullOrEmpty( assemblyName ) && !string.IsNullOrEmpty( typeName ) )
            {
                Type typeToDeserialize = null;
                var fileAssemblyName = assemblyName;

                assemblyName = Assembly.GetExecutingAssembly().FullName;

                // The following line of code returns the type; one that is not ours is found where the file names it.
                typeToDeserialize = Type.GetType( String.Format( "{0}, {1}", typeName, assemblyName ) ) ??
                                    Type.GetType( String.Format( "{0}, {1}", typeName, new AssemblyName( fileAssemblyName ).Name ) );

                // Only our types, those of code built on ours, and plain values and generic collections of them are read.
                if( typeToDeserialize == null || !IsAllowed( typeToDeserialize ) )
                {
                    throw new SerializationException( String.Format( "Type {0}, {1} is not allowed", typeName, fileAssemblyName ) );
                }

                return typeToDeserialize;
            }

            return null;
        }

        /// <summary>
        /// Array, pointer and by-ref types are judged by their element type, so int[][] reduces to
        /// int. A generic type also needs every argument to be allowed, so List&lt;string&gt;
        /// passes.
        /// </summary>
        private static bool IsAllowed( Type type )
        {
            if( type.HasElementType )
            {
                return IsAllowed( type.GetElementType() );
            }
            if( type.IsGenericType && !type.GetGenericArguments().All( IsAllowed ) )
            {
                return false;
            }

            var ours = Assembly.GetExecutingAssembly().GetName().Name;
            // Assemblies are compared by simple name only. A value type passes only when its
            // namespace is exactly System.
            return type.Assembly.GetName().Name == ours || type.Assembly.GetReferencedAssemblies().Any( a => a.Name == ours ) ||
                   type == typeof( string ) || type == typeof( object ) || ( type.IsValueType && type.Namespace == "System" ) ||
                   type.Namespace == "System.Collections.Generic";
        }
    }
}
