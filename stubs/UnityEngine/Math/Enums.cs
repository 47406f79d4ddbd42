// Stand-in for the Unity engine: Space, and KeyCode with the values Unity gives them.
namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public enum KeyCode
    {
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        LeftControl = 306,
        Mouse0 = 323, Mouse1 = 324
    }
}
