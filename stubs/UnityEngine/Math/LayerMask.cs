// Stand-in for the Unity engine: LayerMask. The layer names are Unity's built-in ones plus the
// project's user layer InsideDeck (the Tags and Layers settings); an unknown name gives -1, as Unity.
namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "InsideDeck" };

        public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
    }
}
