using RW_Tool.Core.Abstract;

namespace RW_Tool.Core
{
    /// <summary>
    /// Reads and writes an entity on its data source through a reader and a writer.
    /// </summary>
    public class RW<T, DS> where DS : DS_Base
    {
        private readonly IReader<T, DS> reader;
        private readonly IWriter<T, DS> writer;

        /// <summary>
        /// May be left null when built and set before the first Read or Write.
        /// </summary>
        public DS DataSource { get; set; }

        public RW(DS ds, IReader<T, DS> reader, IWriter<T, DS> writer)
        {
            this.DataSource = ds;
            this.reader = reader;
            this.writer = writer;
        }

        public T Read()
        {
            return reader.Read(DataSource);
        }

        public void Write(T entity)
        {
            writer.Write(entity, DataSource);
        }
    }
}
