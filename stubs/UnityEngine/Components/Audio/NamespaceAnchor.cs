// Stand-in for the Unity engine: UnityEngine.Audio. The scripts name the namespace but use none
// of its types; this placeholder makes the namespace exist.
namespace UnityEngine.Audio
{
    internal static class NamespaceAnchor
    {
    }
}
