/*
 * Describes a data source that wraps an existing stream and reports its type as Stream; the stream
 * is only stored here, never opened or closed.
 */
using System;
using RW_Tool.Core;

namespace RW_Tool.DataSource.FileOrStream
{
    /// <summary>
    /// Stream作为数据源
    /// </summary>
    public class DS_Stream : DS_FileOrStream
    {
        /// <summary>
        /// 类型：Stream
        /// </summary>
        public override string Type { get { return "Stream"; } }

        /// <summary>
        /// 数据所在的Stream
        /// </summary>
        public System.IO.Stream Stream { get; set; }

        public DS_Stream() : base()
        {

        }

        public DS_Stream(System.IO.Stream stream) : base()
        {
            // The argument is stored as given, with no null check.
            Stream = stream;
        }

    }
}
