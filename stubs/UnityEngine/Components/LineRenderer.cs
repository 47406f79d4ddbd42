// Stand-in for the Unity engine: LineRenderer keeps its points, width and colours; nothing is drawn.
namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        // A new LineRenderer has two points, (0,0,0) and (0,0,1), as in Unity.
        Vector3[] positions = { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 1f) };

        public float widthMultiplier { get; set; } = 1f;
        public Gradient colorGradient { get; set; }

        public int positionCount
        {
            get { return positions.Length; }
            set { System.Array.Resize(ref positions, value); }
        }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }
}
