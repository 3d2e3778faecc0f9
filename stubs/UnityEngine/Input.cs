// Stand-in for the Unity engine: Input, a per-frame state that the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Pending = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static bool s_Held, s_WasHeld, s_Pressed, s_Released;
        static Vector3 s_Mouse;

        public static Vector3 mousePosition => s_Mouse;
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && s_Held;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_Pressed;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_Released;
        public static float GetAxis(string axisName) => s_Axes.TryGetValue(axisName, out var v) ? v : 0;

        // Host side.
        public static void SetKeyDown(KeyCode key) => s_Pending.Add(key);
        public static void SetMouse(bool held, Vector3 position) { s_Held = held; s_Mouse = position; }
        public static void SetAxis(string name, float value) => s_Axes[name] = value;

        internal static void BeginFrame()
        {
            s_Down.UnionWith(s_Pending);
            s_Pending.Clear();
            s_Pressed = s_Held && !s_WasHeld;
            s_Released = !s_Held && s_WasHeld;
            s_WasHeld = s_Held;
        }
        internal static void EndFrame() => s_Down.Clear();
        internal static void Clear()
        {
            s_Pending.Clear(); s_Down.Clear(); s_Axes.Clear();
            s_Held = s_WasHeld = s_Pressed = s_Released = false;
            s_Mouse = Vector3.zero;
        }
    }
}
