// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 动画图片：以 PictureBox 显示 Image（GIF 自动播放），OneFrame 仅保存。
    /// </summary>
    public class SkinAnimatorImg : PictureBox
    {
        public int OneFrame { get; set; }
    }
}
