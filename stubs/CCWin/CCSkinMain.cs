// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
using System.Windows.Forms;

namespace CCWin
{
    /// <summary>
    /// 皮肤窗体基类（TB_Main、TB_Frame 的基类），此处即普通 Form。
    /// 皮肤窗体的标题栏画在客户区顶部（高 28），停靠的控件从其下开始：Padding 与之相同，
    /// 设计器放在标题栏位置的控件（如 TB_Main 的菜单）才不被遮住。
    /// </summary>
    public class CCSkinMain : Form
    {
        public CCSkinMain()
        {
            Padding = new Padding(4, 28, 4, 4);
        }
    }
}
