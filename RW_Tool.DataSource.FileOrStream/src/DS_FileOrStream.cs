/*
 * Base class for file and stream data sources, with helpers to test for and cast to either
 * concrete kind.
 */
using RW_Tool.Core.Abstract;

namespace RW_Tool.DataSource.FileOrStream
{
    /// <summary>
    /// 数据源
    /// </summary>
    public abstract class DS_FileOrStream : DS_Base
    {
        /// <summary>
        /// AsFile and AsStream use a hard cast and throw InvalidCastException on the other kind, so
        /// check IsFile or IsStream first.
        /// </summary>
        public DS_File AsFile { get { return (DS_File)this; } }
        public bool IsFile { get { return this as DS_File != null; } }
        public DS_Stream AsStream { get { return (DS_Stream)this; } }
        public bool IsStream { get { return this as DS_Stream != null; } }
    }
}
