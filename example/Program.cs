/*
 * Writes one Book in each of three ways and prints each read-back. First through the XML
 * reader/writer over a temp file, then through the binary one over a memory stream, then through a
 * BookToLine transformator into the same file. The transformed write is then read twice: once as a
 * raw BookLine to show what is stored, and once as a Book.
 */
using System;
using System.IO;
using RW_Tool.Core.Abstract;
using RW_Tool.DataSource.FileOrStream;
using RW_Tool.XML_BIN;

namespace RW_Tool.Example
{
    [Serializable]
    public class Book
    {
        public string Title;
        public string Author;
        public int Pages;

        public override string ToString() { return Title + " by " + Author + ", " + Pages + " pages"; }
    }

    /// <summary>
    /// The stored form of a Book: one line of text.
    /// </summary>
    public class BookLine
    {
        public string Line;
    }

    public class BookToLine : ITransformator<Book, BookLine>
    {
        public BookLine Transform(Book entity)
        {
            // Packs the fields in the order Pages, Author, Title, so Pages 300, Author "Cy" gives
            // "300|Cy|Stored as one line".
            return new BookLine { Line = entity.Pages + "|" + entity.Author + "|" + entity.Title };
        }

        public Book TransformBack(BookLine entity)
        {
            // Splitting into at most three parts keeps any '|' inside the Title as part of
            // parts[2].
            string[] parts = entity.Line.Split(new[] { '|' }, 3);
            return new Book { Pages = int.Parse(parts[0]), Author = parts[1], Title = parts[2] };
        }
    }

    public static class Program
    {
        public static void Main()
        {
            DS_File file = new DS_File(Path.Combine(Path.GetTempPath(), "rw_tool_example.xml"));
            var xml = new Factory<Book>().GetRW(EnumFormat.XML, file);
            xml.Write(new Book { Title = "Written as XML", Author = "Ann", Pages = 120 });
            Console.WriteLine("XML, file:    " + xml.Read());

            DS_Stream stream = new DS_Stream(new MemoryStream());
            var bin = new Factory<Book>().GetRW(EnumFormat.Bin, stream);
            bin.Write(new Book { Title = "Written in binary", Author = "Bob", Pages = 64 });
            // Rewinds the memory stream so the read starts at the first written byte instead of
            // the end the write reached.
            stream.Stream.Position = 0;
            Console.WriteLine("Bin, stream:  " + bin.Read());

            var custom = new Factory<Book, BookLine>().GetRW(EnumFormat.XML, new BookToLine(), file);
            custom.Write(new Book { Title = "Stored as one line", Author = "Cy", Pages = 300 });
            // A plain BookLine reader over the same file shows the stored line, "300|Cy|Stored as
            // one line".
            Console.WriteLine("Stored form:  " + new Factory<BookLine>().GetRW(EnumFormat.XML, file).Read().Line);
            Console.WriteLine("Custom, file: " + custom.Read());
        }
    }
}
