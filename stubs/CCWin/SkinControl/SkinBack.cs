// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤背景：NormlBack 作为背景图，鼠标进入换 MouseBack，按下换 DownBack（SkinButton、SkinPanel 共用）。
    /// </summary>
    internal class SkinBack
    {
        private readonly Control m_Control;
        private Image m_Normal;
        public Image Mouse;
        public Image Down;

        public SkinBack(Control control)
        {
            m_Control = control;
            control.BackgroundImageLayout = ImageLayout.Stretch;
            control.MouseEnter += (s, e) => control.BackgroundImage = Mouse ?? m_Normal;
            control.MouseLeave += (s, e) => control.BackgroundImage = m_Normal;
            control.MouseDown += (s, e) => control.BackgroundImage = Down ?? m_Normal;
            control.MouseUp += (s, e) => control.BackgroundImage = control.ClientRectangle.Contains(e.Location) ? (Mouse ?? m_Normal) : m_Normal;
        }

        public Image Normal
        {
            get { return m_Normal; }
            set { m_Normal = value; m_Control.BackgroundImage = value; }
        }
    }
}
