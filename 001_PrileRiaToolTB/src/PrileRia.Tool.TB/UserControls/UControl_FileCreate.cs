using System.Windows.Forms;
using AxiWebPDF;

namespace PrileRia.Tool.TB.UserControls
{
    /// <summary>
    /// 生成标书页：生成前用 axPDFReader 逐个读取签章文件的签章（Create_TB.Validate_PDFSign）
    /// </summary>
    public class UControl_FileCreate : UserControl
    {
        public AxPDFReader axPDFReader = new AxPDFReader();

        public UControl_FileCreate()
        {
            ForeColor = System.Drawing.Color.Black;   //不随选项卡页的白色粗体字
            Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Regular);
            Label lblInfo = new Label();
            lblInfo.Text = "生成标书：检查各签章文件的电子签章，用CA加密锁生成电子投标文件，并选择保存的文件夹。";
            lblInfo.Dock = DockStyle.Top;
            lblInfo.Height = 30;
            axPDFReader.Dock = DockStyle.Fill;
            Controls.Add(axPDFReader);
            Controls.Add(lblInfo);
        }
    }
}
