using UnityEngine;

/// <summary>gv Viral: the shared gv set-up, with viruses dropping from above into a box of floor and walls.</summary>
public static class gv_GameScene_Viral_Builder
{
    public static void Build()
    {
        gv_VirusManager vm = gv_GameScene_Panic_Builder.Common();
        vm.virusSpawnLocation = Kit.Obj("Virus Spawn", null, new Vector3(5f, 9f, 0f));
        vm.virusSpawnTimer_Reset = 0.5f;
        vm.numberOfVirus_Max = 25;

        Kit.Box(Kit.Obj("Floor", null, new Vector3(5f, -1.5f, 0f)), 14f, 1f);
        Kit.Box(Kit.Obj("Wall Left", null, new Vector3(-1.5f, 5f, 0f)), 1f, 14f);
        Kit.Box(Kit.Obj("Wall Right", null, new Vector3(11.5f, 5f, 0f)), 1f, 14f);
    }
}
