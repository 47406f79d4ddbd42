// Stand-in for the Unity engine: Gradient with its colour and alpha keys; linear blend between keys,
// held at the ends; a new gradient is opaque white.
namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    public class Gradient
    {
        public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys { get; set; } = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }

        public Color Evaluate(float time)
        {
            Color c = Color.white;
            GradientColorKey[] ck = (GradientColorKey[])colorKeys.Clone();
            System.Array.Sort(ck, (p, q) => p.time.CompareTo(q.time));
            for (int i = 0; i < ck.Length; i++)
            {
                if (i == 0 || time >= ck[i].time) c = ck[i].color;
                else { c = Color.Lerp(ck[i - 1].color, ck[i].color, (time - ck[i - 1].time) / (ck[i].time - ck[i - 1].time)); break; }
            }
            float a = 1f;
            GradientAlphaKey[] ak = (GradientAlphaKey[])alphaKeys.Clone();
            System.Array.Sort(ak, (p, q) => p.time.CompareTo(q.time));
            for (int i = 0; i < ak.Length; i++)
            {
                if (i == 0 || time >= ak[i].time) a = ak[i].alpha;
                else { a = Mathf.Lerp(ak[i - 1].alpha, ak[i].alpha, (time - ak[i - 1].time) / (ak[i].time - ak[i - 1].time)); break; }
            }
            c.a = a;
            return c;
        }
    }
}
