// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
using System.Windows.Forms;

namespace CCWin
{
    /// <summary>
    /// 皮肤窗体基类（TB_Main、TB_Frame 的基类），此处即普通 Form。
    /// </summary>
    public class CCSkinMain : Form
    {
    }
}
