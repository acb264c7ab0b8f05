namespace PrileRia.Tool.TB.TouBiao
{
    /// <summary>
    /// 发现新版本时显示更新说明（txtInfo），确定后开始下载
    /// </summary>
    public class UpdatePageInfo : InfoForm
    {
        public UpdatePageInfo() : base("发现新版本", "发现新版本，请点击确定下载并安装新版本。")
        {
        }
    }
}
