// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤图片框：调用方只用标准 PictureBox 成员。
    /// </summary>
    public class SkinPictureBox : PictureBox
    {
    }
}
