/// <summary>wcip Legion: the player fires the 26 attackers by their keys at defenders that the game flies.</summary>
public static class wcip_GameScene_Legion_Builder
{
    public static void Build() { wcip_GameScene_Peace_Builder.Common(false); }
}
