// Stand-in for CSkin (CCWin): not the vendor's code; written from its callers (TB_Main, TB_Frame).
namespace CCWin.SkinClass
{
    public enum RoundStyle
    {
        None,
        All
    }
}
