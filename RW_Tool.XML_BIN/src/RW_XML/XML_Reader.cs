/*
 * Reads an object of type T from XML in a file or a stream with an XmlSerializer built for
 * typeof(T) on each call. The path is chosen by the source's Type string, and any other value
 * throws.
 */
using System.IO;
using System.Xml.Serialization;
using RW_Tool.Core.Abstract;
using RW_Tool.DataSource.FileOrStream;

namespace RW_Tool.XML_BIN.RW_XML
{
    public class XML_Reader<T> : IReader<T, DS_FileOrStream> where T : class, new()
    {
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
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // FileMode.Open throws if the file is missing; the using block closes it either way.
            using (FileStream stream = new FileStream(file, FileMode.Open))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        public T ReadStream(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // The caller's stream is read from its current position and is not closed.
            return (T)serializer.Deserialize(stream);
        }
    }
}
