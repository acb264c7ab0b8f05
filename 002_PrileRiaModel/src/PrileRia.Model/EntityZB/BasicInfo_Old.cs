using System;

namespace PrileRia.Model.EntityZB
{
    /// <summary>
    /// 生成答疑文件前的基本信息快照（由BasicInfo的JSON反序列化得到，字段与BasicInfo相同）
    /// </summary>
    [Serializable]
    public class BasicInfo_Old : BasicInfo
    {
    }
}
