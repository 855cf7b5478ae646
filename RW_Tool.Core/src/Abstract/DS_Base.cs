namespace RW_Tool.Core.Abstract
{
    /// <summary>
    /// 数据源的基类
    /// </summary>
    public abstract class DS_Base
    {
        /// <summary>
        /// 数据源的类型, which readers and writers switch on
        /// </summary>
        public abstract string Type { get; }
    }
}
