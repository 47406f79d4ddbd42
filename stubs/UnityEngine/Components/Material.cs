// Stand-in for the Unity engine: Material and Shader, placeholders that keep a colour and a name.
namespace UnityEngine
{
    public class Material : Object
    {
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;

        public Material(Shader shader) { this.shader = shader; }
    }

    public class Shader : Object
    {
        Shader() { }

        public static Shader Find(string name) { return new Shader { name = name }; }
    }
}
