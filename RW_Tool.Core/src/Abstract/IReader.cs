namespace RW_Tool.Core.Abstract
{
    /// <summary>
    /// Reads an entity from a data source.
    /// </summary>
    public interface IReader<T, DS> where DS : DS_Base
    {
        T Read(DS ds);
    }
}
