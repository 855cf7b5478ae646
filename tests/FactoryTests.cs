/*
 * Checks that Factory readers and writers round-trip an Item in XML and binary, over files and
 * memory streams. The transformed case stores a StoredItem but hands back an Item. The tests also
 * cover the failures expected for mismatched binary types, unknown formats and data sources that
 * are neither file nor stream. Each test builds its own data source, so no state is shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;
using RW_Tool.Core.Abstract;
using RW_Tool.DataSource.FileOrStream;
using RW_Tool.XML_BIN;
using Xunit;

namespace RW_Tool.Tests
{
    [Serializable]
    public class Item
    {
        public string Name;
        public int Count;
        public List<string> Tags;
    }

    [Serializable]
    public class StoredItem
    {
        public string Label;
        public List<string> Tags;
    }

    /// <summary>
    /// Name and Count travel together in Label, so "apple" and 3 become "apple#3", which
    /// TransformBack splits on '#' and parses. Tags passes through as the same list in both
    /// directions.
    /// </summary>
    public class ItemToStored : ITransformator<Item, StoredItem>
    {
        public StoredItem Transform(Item entity)
        {
            return new StoredItem { Label = entity.Name + "#" + entity.Count, Tags = entity.Tags };
        }

        public Item TransformBack(StoredItem entity)
        {
            string[] parts = entity.Label.Split('#');
            return new Item { Name = parts[0], Count = int.Parse(parts[1]), Tags = entity.Tags };
        }
    }

    /// <summary>
    /// A data source of neither file nor stream kind, whose Type is "Other", used to check that
    /// reading and writing reject it.
    /// </summary>
    public class DS_Other : DS_FileOrStream
    {
        public override string Type { get { return "Other"; } }
    }

    public class FactoryTests
    {
        private static Item NewItem()
        {
            return new Item { Name = "apple", Count = 3, Tags = new List<string> { "red", "round" } };
        }

        [Theory]
        [InlineData(EnumFormat.XML, true)]
        [InlineData(EnumFormat.XML, false)]
        [InlineData(EnumFormat.Bin, true)]
        [InlineData(EnumFormat.Bin, false)]
        public void SavesAndLoadsAnEntity(EnumFormat format, bool toFile)
        {
            // A fresh Guid name keeps theory cases from sharing a file; in stream cases the path
            // goes unused and File.Delete of a missing file does nothing.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rw");
            DS_FileOrStream ds = toFile ? new DS_File(path) : new DS_Stream(new MemoryStream());
            var rw = new Factory<Item>().GetRW(format, ds);

            rw.Write(NewItem());
            if (toFile)
            {
                Assert.True(File.Exists(path));
                if (format == EnumFormat.XML)
                    Assert.Equal("Item", XDocument.Load(path).Root.Name.LocalName);
            }
            else
                ds.AsStream.Stream.Position = 0;

            // With strict set to true, Assert.Equivalent compares member values deeply, including
            // the Tags list, so a fresh NewItem serves as the expected value.
            Assert.Equivalent(NewItem(), rw.Read(), true);
            File.Delete(path);
        }

        [Theory]
        [InlineData(EnumFormat.XML)]
        [InlineData(EnumFormat.Bin)]
        public void StoresTheTransformedFormAndReadsTheEntityBack(EnumFormat format)
        {
            DS_Stream ds = new DS_Stream(new MemoryStream());
            var rw = new Factory<Item, StoredItem>().GetRW(format, new ItemToStored(), ds);

            rw.Write(NewItem());
            ds.Stream.Position = 0;
            // Reading the same bytes with a plain StoredItem reader shows that the stream holds
            // the transformed form, not the Item.
            StoredItem stored = new Factory<StoredItem>().GetRW(format, ds).Read();
            Assert.Equal("apple#3", stored.Label);
            Assert.Equal(new List<string> { "red", "round" }, stored.Tags);

            // The previous read consumed the stream, so it is rewound again.
            ds.Stream.Position = 0;
            Assert.Equivalent(NewItem(), rw.Read(), true);
        }

        [Fact]
        public void BinaryReaderRebuildsNoTypeOutsideTheEntity()
        {
            DS_Stream ds = new DS_Stream(new MemoryStream());
            new Factory<StoredItem>().GetRW(EnumFormat.Bin, ds).Write(new StoredItem { Label = "apple#3" });
            ds.Stream.Position = 0;

            // Data written as StoredItem and read back as Item in binary is expected to throw
            // SerializationException.
            Assert.Throws<SerializationException>(() => new Factory<Item>().GetRW(EnumFormat.Bin, ds).Read());
        }

        [Fact]
        public void UnknownFormatThrows()
        {
            // Casting 2 to EnumFormat passes a format that both factories are expected to reject;
            // Assert.Throws demands exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => new Factory<Item>().GetRW((EnumFormat)2));
            Assert.Throws<Exception>(() => new Factory<Item, StoredItem>().GetRW((EnumFormat)2, new ItemToStored()));
        }

        [Theory]
        [InlineData(EnumFormat.XML)]
        [InlineData(EnumFormat.Bin)]
        public void DataSourceOfAnotherKindThrows(EnumFormat format)
        {
            // Building the reader/writer succeeds; only Read and Write are expected to throw.
            var rw = new Factory<Item>().GetRW(format, new DS_Other());

            Assert.Throws<Exception>(() => rw.Read());
            Assert.Throws<Exception>(() => rw.Write(NewItem()));
        }
    }
}
