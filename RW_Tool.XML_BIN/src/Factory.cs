/*
 * Builds reader and writer pairs over one data source type: each method picks an XML or binary
 * reader and writer and passes them, with the optional source, to a new RW or RW_Custom. The
 * one-type factory serializes T directly. The two-type factory serializes T3 and also passes an
 * ITransformator<T1,T3>, so the stored format is T3 while the returned object is typed over T1. No
 * state is kept; every call builds new reader and writer instances.
 */
using RW_Tool.Core;
using RW_Tool.Core.Abstract;
using RW_Tool.DataSource.FileOrStream;
using RW_Tool.XML_BIN.RW_BIN;
using RW_Tool.XML_BIN.RW_XML;

namespace RW_Tool.XML_BIN
{
    public enum EnumFormat
    {
        XML = 0,
        Bin = 1,
    }
  

    public class Factory<T> where T:class, new()
    {
        public RW<T, DS_FileOrStream> GetRW(EnumFormat format, DS_FileOrStream ds = null)
        {
            switch (format)
            {
                case EnumFormat.XML:
                    return GetXMLRW(ds);
                case EnumFormat.Bin:
                    return GetBinRW(ds);
                // Any value other than XML (0) or Bin (1), such as a cast (EnumFormat)2, reaches
                // this branch and throws.
                default:
                    throw new System.Exception();
            }
        }

        /// <summary>
        /// The source may be null here; it is passed on to RW unchanged.
        /// </summary>
        public RW<T, DS_FileOrStream> GetXMLRW( DS_FileOrStream ds = null)
        {
            return new RW<T, DS_FileOrStream>(ds,new XML_Reader<T>(),new XML_Writer<T>());         
        }

        public RW<T, DS_FileOrStream> GetBinRW( DS_FileOrStream ds = null)
        {
            return new RW<T, DS_FileOrStream>(ds, new Bin_Reader<T>(), new Bin_Writer<T>());
        }

    }

    public class Factory<T1,T3> where T1:class, new() where T3:class, new()
    {
        public RW_Custom<T1, DS_FileOrStream, T3> GetRW(EnumFormat format, ITransformator<T1,T3> transformator,DS_FileOrStream ds = null)
        {
            switch (format)
            {
                case EnumFormat.XML:
                    return GetXMLRW(transformator,ds);
                case EnumFormat.Bin:
                    return GetBinRW(transformator,ds);
                default:
                    throw new System.Exception();
            }
        }

        public RW_Custom<T1, DS_FileOrStream, T3> GetXMLRW(ITransformator<T1, T3> transformator, DS_FileOrStream ds = null)
        {
            return new RW_Custom<T1, DS_FileOrStream,T3>(ds,transformator, new XML_Reader<T3>(), new XML_Writer<T3>());
        }

        public RW_Custom<T1, DS_FileOrStream, T3> GetBinRW(ITransformator<T1, T3> transformator, DS_FileOrStream ds = null)
        {
            return new RW_Custom<T1, DS_FileOrStream, T3>(ds, transformator, new Bin_Reader<T3>(), new Bin_Writer<T3>());
        }

    }

}
