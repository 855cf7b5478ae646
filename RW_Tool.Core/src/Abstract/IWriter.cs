namespace RW_Tool.Core.Abstract
{
    /// <summary>
    /// Writes an entity to a data source.
    /// </summary>
    public interface IWriter<T, DS> where DS : DS_Base
    {
        void Write(T entity, DS ds);
    }
}
