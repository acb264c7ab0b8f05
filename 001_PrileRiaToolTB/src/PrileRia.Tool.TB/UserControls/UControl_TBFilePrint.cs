namespace PrileRia.Tool.TB.UserControls
{
    /// <summary>
    /// 浏览打印投标文件（TB_Frame）：与文件签章相同的文件列表和阅读器，只浏览不签章
    /// </summary>
    public class UControl_TBFilePrint : UControl_TBFileQianZhang
    {
        public UControl_TBFilePrint()
        {
            btnSign.Visible = false;
        }
    }
}
