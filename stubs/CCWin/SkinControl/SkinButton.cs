// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
using System;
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
        private Image normlBack;

        public SkinButton()
        {
            BackgroundImageLayout = ImageLayout.Stretch;
        }

        public ControlState ControlState { get; set; }
        public DrawStyle DrawType { get; set; }
        public Image MouseBack { get; set; }
        public Image DownBack { get; set; }

        public Image NormlBack
        {
            get { return normlBack; }
            set { normlBack = value; BackgroundImage = value; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            BackgroundImage = MouseBack ?? normlBack;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            BackgroundImage = normlBack;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            BackgroundImage = DownBack ?? normlBack;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            BackgroundImage = ClientRectangle.Contains(e.Location) ? (MouseBack ?? normlBack) : normlBack;
        }
    }
}
