// A stand-in for Unity, not Unity itself: the built-in components that the scripts use.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    /// <summary>
    /// A box around its object's position, 1 by 1 unless set.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1.0f, 1.0f);
    }

    /// <summary>
    /// Screen and world coordinates are the same here.
    /// </summary>
    public class Camera : Component
    {
        public static Camera main => FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
