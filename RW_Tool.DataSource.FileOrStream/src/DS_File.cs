/*
 * Describes a data source backed by a file path and reports its type as File; the path can be
 * given to the constructor or set later.
 */
using System;
using System.IO;
using RW_Tool.Core;

namespace RW_Tool.DataSource.FileOrStream
{
    /// <summary>
    /// 文件作为数据源
    /// </summary>
    public class DS_File : DS_FileOrStream
    {
        /// <summary>
        /// 类型：File
        /// </summary>
        public override string Type { get { return "File"; } }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Creates a new FileInfo on each read, so it follows the current FilePath and throws if
        /// the path is still null.
        /// </summary>
        public FileInfo FileInfo { get { return new FileInfo(FilePath); } }

        public DS_File() : base()
        {

        }

        public DS_File(string FilePath) : base()
        {
            this.FilePath = FilePath;
        }

    }
}
