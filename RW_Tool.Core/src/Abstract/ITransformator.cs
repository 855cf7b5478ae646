namespace RW_Tool.Core.Abstract
{
    /// <summary>
    /// Turns an entity (T1) into the form that is stored (T3) and back.
    /// </summary>
    public interface ITransformator<T1, T3>
    {
        T3 Transform(T1 entity);

        T1 TransformBack(T3 entity);
    }
}
