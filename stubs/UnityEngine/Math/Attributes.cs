// Stand-in for the Unity engine: the inspector attributes the scripts carry (they change nothing here).
namespace UnityEngine
{
    /// <summary>
    /// Unity's PropertyAttribute also carries an order setting for drawers, which this one lacks.
    /// </summary>
    public abstract class PropertyAttribute : System.Attribute { }

    [System.AttributeUsage(System.AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [System.AttributeUsage(System.AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    [System.AttributeUsage(System.AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class DisallowMultipleComponent : System.Attribute { }
}
