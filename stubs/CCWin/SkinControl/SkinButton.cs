// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤按钮：NormlBack 作为背景图，鼠标进入换 MouseBack，按下换 DownBack。
    /// </summary>
    public class SkinButton : Button
    {
        private readonly SkinBack m_Back;

        public SkinButton()
        {
            m_Back = new SkinBack(this);
        }

        public ControlState ControlState { get; set; }
        public DrawStyle DrawType { get; set; }
        public Image MouseBack { get { return m_Back.Mouse; } set { m_Back.Mouse = value; } }
        public Image DownBack { get { return m_Back.Down; } set { m_Back.Down = value; } }
        public Image NormlBack { get { return m_Back.Normal; } set { m_Back.Normal = value; } }
    }
}
