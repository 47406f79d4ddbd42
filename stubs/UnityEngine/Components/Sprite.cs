// Stand-in for the Unity engine: Sprite, a blank placeholder that carries only a name.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}
