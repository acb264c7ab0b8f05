namespace PrileRia.Tool.TB.TouBiao
{
    /// <summary>
    /// “零提供”项目的提示：营业执照、资质等由全国库获取
    /// </summary>
    public class BurnInfo : InfoForm
    {
        public BurnInfo() : base("零提供项目提示",
            "本项目为“零提供”项目：投标人的营业执照、资质等信息从全国库获取，投标时无需再提供这些材料的扫描件。\r\n" +
            "请插入CA加密锁下载网上资料；全国库调用不成功时，请在“全国库选择营业执照信息”和“全国库选择资质信息”中选择“数据有误自行上传”，并按招标文件要求上传相应证照。")
        {
        }
    }
}
