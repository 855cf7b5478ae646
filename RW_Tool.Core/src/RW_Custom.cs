using RW_Tool.Core.Abstract;

namespace RW_Tool.Core
{
    /// <summary>
    /// Reads and writes an entity (T1) on its data source in the form that a transformator turns
    /// it into (T3).
    /// </summary>
    public class RW_Custom<T1, DS, T3> where DS : DS_Base
    {
        private readonly ITransformator<T1, T3> transformator;
        private readonly IReader<T3, DS> reader;
        private readonly IWriter<T3, DS> writer;

        /// <summary>
        /// May be left null when built and set before the first Read or Write.
        /// </summary>
        public DS DataSource { get; set; }

        public RW_Custom(DS ds, ITransformator<T1, T3> transformator, IReader<T3, DS> reader, IWriter<T3, DS> writer)
        {
            this.DataSource = ds;
            this.transformator = transformator;
            this.reader = reader;
            this.writer = writer;
        }

        public T1 Read()
        {
            return transformator.TransformBack(reader.Read(DataSource));
        }

        public void Write(T1 entity)
        {
            writer.Write(transformator.Transform(entity), DataSource);
        }
    }
}
