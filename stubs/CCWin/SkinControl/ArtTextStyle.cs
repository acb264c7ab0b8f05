// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
namespace CCWin.SkinControl
{
    public enum ArtTextStyle
    {
        None
    }
}
