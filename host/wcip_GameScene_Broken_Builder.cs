/// <summary>wcip Broken: Peace with glitches from 10 s on.</summary>
public static class wcip_GameScene_Broken_Builder
{
    public static void Build() { wcip_GameScene_Peace_Builder.Common(true); }
}
