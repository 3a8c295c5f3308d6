// Stand-in for Unity's UnityEngine.Input, Touch, TouchPhase, KeyCode, Gyroscope, Screen and Time: device
// state that the host sets (see Host) and the fixed frame clock.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public class Gyroscope
    {
        internal Quaternion m_Attitude = Quaternion.identity;

        public bool enabled { get; set; }
        public Quaternion attitude => m_Attitude;
    }

    public static class Input
    {
        private static Touch[] s_Touches = new Touch[0];
        private static readonly HashSet<KeyCode> s_PendingKeys = new();
        private static readonly HashSet<KeyCode> s_FrameKeys = new();
        private static Gyroscope s_Gyro = new Gyroscope();

        public static int touchCount => s_Touches.Length;
        public static Touch[] touches => (Touch[])s_Touches.Clone();
        public static Touch GetTouch(int index) => s_Touches[index];
        public static Vector3 mousePosition { get; private set; }
        public static Gyroscope gyro => s_Gyro;

        // A key the host pressed is down and up within the next frame.
        public static bool GetKeyUp(KeyCode key) => s_FrameKeys.Contains(key);

        internal static void SetTouches(Touch[] touches) => s_Touches = touches == null ? new Touch[0] : (Touch[])touches.Clone();
        internal static void SetMousePosition(Vector3 position) => mousePosition = position;
        internal static void PressKey(KeyCode key) => s_PendingKeys.Add(key);
        internal static void SetGyroAttitude(Quaternion attitude) => s_Gyro.m_Attitude = attitude;

        internal static void BeginFrame()
        {
            s_FrameKeys.UnionWith(s_PendingKeys);
            s_PendingKeys.Clear();
        }

        internal static void EndFrame() => s_FrameKeys.Clear();

        internal static void Reset()
        {
            s_Touches = new Touch[0];
            s_PendingKeys.Clear();
            s_FrameKeys.Clear();
            s_Gyro = new Gyroscope();
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// In this stub the screen size is fixed at 1080 by 1920, whereas Unity reports the real
        /// window or device size.
        /// </summary>
        public static int width
        {
            get
            {
                Engine.NotInConstructor("Screen.width");
                return 1080;
            }
        }

        public static int height
        {
            get
            {
                Engine.NotInConstructor("Screen.height");
                return 1920;
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// In this stub, every frame lasts exactly 1/30 s, whereas Unity's deltaTime is the
        /// measured length of the last frame.
        /// </summary>
        public static float deltaTime => Engine.DeltaTime;
        public static float time => (float)Engine.Time;
    }
}
