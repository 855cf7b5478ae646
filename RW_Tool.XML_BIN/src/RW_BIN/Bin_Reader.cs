/*
 * Reads an object of type T back from binary serialized data in a file or a stream. Read
 * dispatches on the source's Type string, which must be exactly File or Stream. Both paths hand
 * the formatter a binder shared by every reader of the same T, so each type named in the data is
 * checked before it is built.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using RW_Tool.Core.Abstract;
using RW_Tool.DataSource.FileOrStream;

namespace RW_Tool.XML_BIN.RW_BIN
{
    public class Bin_Reader<T> : IReader<T, DS_FileOrStream> where T : class, new()
    {
        /// <summary>
        /// Static in a generic class, so one binder is built per closed T, on first use, and its
        /// allowed set is reused afterwards.
        /// </summary>
        private static readonly TypeBinder binder = new TypeBinder();

        public T Read(DS_FileOrStream ds)
        {

            switch (ds.Type)
            {
                case "File":
                    return this.ReadFile(ds.AsFile.FilePath);
                case "Stream":
                    return this.ReadStream(ds.AsStream.Stream);
                default:
                    throw new System.Exception();
            }
        }

        public T ReadFile(string file)
        {
            BinaryFormatter serializer = new BinaryFormatter { Binder = binder };
            // FileMode.Open throws if the file is missing; the using block closes the file even
            // when deserialization fails.
            using (FileStream stream = new FileStream(file, FileMode.Open))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        public T ReadStream(Stream stream)
        {
            BinaryFormatter serializer = new BinaryFormatter { Binder = binder };
            // The caller's stream is read from its current position and left open.
            return (T)serializer.Deserialize(stream);
        }

        /// <summary>
        /// Rebuilds only T, the types that its serialized fields declare and the runtime's generic
        /// helpers over them, and refuses any other type that the data names.
        /// </summary>
        private class TypeBinder : SerializationBinder
        {
            private readonly HashSet<System.Type> allowed = new HashSet<System.Type>();

            public TypeBinder()
            {
                this.Allow(typeof(T));
            }

            private void Allow(System.Type type)
            {
                // Add returns false for a type already seen, which ends the recursion for
                // self-referencing or mutually referencing types.
                if (!this.allowed.Add(type))
                    return;
                if (type.HasElementType)
                    this.Allow(type.GetElementType());
                if (type.IsGenericType)
                    foreach (System.Type argument in type.GetGenericArguments())
                        this.Allow(argument);
                // Walking base types with DeclaredOnly collects the private fields of every base
                // class, which a single GetFields call would not return.
                for (System.Type t = type; t != null; t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!field.IsNotSerialized)
                            this.Allow(field.FieldType);
            }

            public override System.Type BindToType(string assemblyName, string typeName)
            {
                System.Type type = System.Type.GetType(typeName + ", " + assemblyName);
                // Collections such as Dictionary also write generic helpers of the runtime's own
                // (comparers, key and value pairs) over the types that they hold.
                bool helper = type != null && type.IsGenericType && type.Assembly == typeof(object).Assembly
                    && System.Array.TrueForAll(type.GetGenericArguments(), this.allowed.Contains);
                if (type == null || !(this.allowed.Contains(type) || helper))
                    throw new SerializationException("The data names a type that " + typeof(T).Name + " does not hold: " + typeName);
                return type;
            }
        }
    }
}
