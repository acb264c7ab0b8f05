// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 皮肤工具栏：各颜色、圆角、图片属性仅保存，按标准 ToolStrip 绘制。
    /// </summary>
    public class SkinToolStrip : ToolStrip
    {
        #region 颜色
        public Color Arrow { get; set; }
        public Color Back { get; set; }
        public Color Base { get; set; }
        public Color BaseFore { get; set; }
        public Color BaseForeAnamorphosisColor { get; set; }
        public Color BaseHoverFore { get; set; }
        public Color BaseItemBorder { get; set; }
        public Color BaseItemHover { get; set; }
        public Color BaseItemPressed { get; set; }
        public Color BaseItemSplitter { get; set; }
        public Color DropDownImageSeparator { get; set; }
        public Color Fore { get; set; }
        public Color HoverFore { get; set; }
        public Color ItemBorder { get; set; }
        public Color ItemHover { get; set; }
        public Color ItemPressed { get; set; }
        public Color TitleColor { get; set; }
        #endregion

        #region 圆角与开关
        public int BackRadius { get; set; }
        public int BaseForeAnamorphosisBorder { get; set; }
        public int BaseItemRadius { get; set; }
        public int ItemRadius { get; set; }
        public int TitleRadius { get; set; }
        public RoundStyle BaseItemRadiusStyle { get; set; }
        public RoundStyle ItemRadiusStyle { get; set; }
        public RoundStyle RadiusStyle { get; set; }
        public RoundStyle TitleRadiusStyle { get; set; }
        public bool BaseForeAnamorphosis { get; set; }
        public bool BaseItemAnamorphosis { get; set; }
        public bool BaseItemBorderShow { get; set; }
        public bool ItemAnamorphosis { get; set; }
        public bool ItemBorderShow { get; set; }
        public bool SkinAllColor { get; set; }
        public bool TitleAnamorphosis { get; set; }
        #endregion

        #region 其他
        public Rectangle BackRectangle { get; set; }
        public Point BaseForeOffset { get; set; }
        public Image BaseItemDown { get; set; }
        public Image BaseItemMouse { get; set; }
        public Image BaseItemNorml { get; set; }
        public TabControl BindTabControl { get; set; }
        #endregion
    }
}
