using System;

namespace OneGeomLib
{
    /// <summary>
    /// 为了支持不同类型的对象集合，OneEntity数据类型定义如下：
    /// </summary>
    public class OneEntity
    {
        /// <summary>
        /// The handle is private and nothing shown sets it, so it stays UIntPtr.Zero unless code
        /// elsewhere in this class assigns it.
        /// </summary>
        private UIntPtr m_cHandle = UIntPtr.Zero; // 目标句柄

    }
}
