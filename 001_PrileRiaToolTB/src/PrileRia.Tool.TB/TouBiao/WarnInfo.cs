using System.Text;
using PrileRia.Model.EntityTB;
using PrileRia.Model.TB;

namespace PrileRia.Tool.TB.TouBiao
{
    /// <summary>
    /// 签章文件生成后的提示：文件已锁定，并列出文件检查的警告信息
    /// </summary>
    public class WarnInfo : InfoForm
    {
        public WarnInfo() : base("签章文件已生成", 提示内容())
        {
        }

        private static string 提示内容()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("签章文件已生成，投标文件已锁定。请在“文件签章”页对各文件加盖电子签章，然后“生成标书”。");
            sb.AppendLine("如需修改投标文件，请先点击“解除锁定”（已生成的签章文件将被删除）。");
            if (Global_TB._Project._CheckMessage_Warring.Count > 0)
            {
                sb.AppendLine();
                sb.AppendLine("文件检查的警告信息：");
                foreach (CheckMessage msg in Global_TB._Project._CheckMessage_Warring)
                    sb.AppendLine(msg.PageName + "：" + msg.ErrorDetail);
            }
            return sb.ToString();
        }
    }
}
