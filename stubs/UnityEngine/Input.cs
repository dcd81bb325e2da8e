// A stand-in for Unity, not Unity itself: keyboard and mouse input. The scripts read it; the
// player (example/) sets it, and a press lasts one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly HashSet<int> buttonsPressed = new HashSet<int>();

        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => held.Contains(key) || pressed.Contains(key);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static bool GetMouseButtonDown(int button) => buttonsPressed.Contains(button);

        public static void PressKey(KeyCode key) => pressed.Add(key);

        /// <summary>
        /// Button 0 is the left button, 1 the right.
        /// </summary>
        public static void PressMouseButton(int button) => buttonsPressed.Add(button);

        public static void HoldKey(KeyCode key)
        {
            held.Add(key);
            pressed.Add(key);
        }

        public static void ReleaseKey(KeyCode key) => held.Remove(key);

        internal static void EndFrame()
        {
            pressed.Clear();
            buttonsPressed.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            held.Clear();
            mousePosition = new Vector3();
        }
    }
}
