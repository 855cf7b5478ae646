/*
 * Writes an object of type T as binary serialized data to a file or a stream, in the form
 * Bin_Reader reads. The target is chosen by the source's Type string, and any value other than
 * File or Stream throws.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using RW_Tool.Core.Abstract;
using RW_Tool.DataSource.FileOrStream;

namespace RW_Tool.XML_BIN.RW_BIN
{
    public class Bin_Writer<T> : IWriter<T, DS_FileOrStream>
    {
        public void Write(T entity, DS_FileOrStream ds)
        {
            switch (ds.Type)
            {
                case "File":
                    this.WriteFile(entity, ds.AsFile.FilePath);
                    break;
                case "Stream":
                    this.WriteStream(entity, ds.AsStream.Stream);
                    break;
                default:
                    throw new System.Exception();
            }
        }

        public void WriteFile(T entity, string file)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            // FileMode.Create replaces the contents of an existing file.
            using (FileStream stream = new FileStream(file, FileMode.Create))
            {
                serializer.Serialize(stream, entity);
            }
        }

        public void WriteStream(T entity, Stream stream)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            // Writes at the stream's current position and leaves the stream open for the caller.
            serializer.Serialize(stream, entity);
        }
    }
}
