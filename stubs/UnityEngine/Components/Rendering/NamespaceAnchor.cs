// Stand-in for the Unity engine: UnityEngine.Rendering. The scripts name the namespace but use
// none of its types; this placeholder makes the namespace exist.
namespace UnityEngine.Rendering
{
    internal static class NamespaceAnchor
    {
    }
}
