/// <summary>ww Flip: the ww set-up, where a click switches the player between the rings.</summary>
public static class ww_GameScene_Flip_Builder
{
    public static void Build() { ww_GameScene_Jump_Builder.Common(); }
}
