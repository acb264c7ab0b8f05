using System.Windows.Forms;

namespace PrileRia.Model.Controls
{
    /// <summary>
    /// 文件上传（占位：由负责网上资料的部分提供）
    /// </summary>
    public class UControl_FileLoad : UserControl
    {
        public void LoadHtml()
        {
        }
    }
}
