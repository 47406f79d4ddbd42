// Stand-in for the Unity engine: Text keeps its string and font size; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
    }
}
