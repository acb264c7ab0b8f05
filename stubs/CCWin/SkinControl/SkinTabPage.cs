// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤选项卡页：TabItemImage 仅保存，页签图片用标准的 ImageIndex。
    /// </summary>
    public class SkinTabPage : TabPage
    {
        public Image TabItemImage { get; set; }
    }
}
