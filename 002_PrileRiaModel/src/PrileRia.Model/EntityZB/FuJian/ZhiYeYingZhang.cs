using System;

namespace PrileRia.Model.EntityZB.FuJian
{
    /// <summary>
    /// 编制人及复核人加盖执业印章页
    /// </summary>
    [Serializable]
    public class ZhiYeYingZhang
    {
        public string FilePath_PDF = "";
    }
}
