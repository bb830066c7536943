// Part of the Unity engine stand-in: Input, the mouse, key and touch state that the player sets
// through Host. One finger at most; as on a phone, it also moves and presses the left mouse button
// that scripts read, but sends no mouse events.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static Vector3 mouse;
        internal static Buttons mouseButtons = new Buttons();
        internal static Buttons keys = new Buttons();
        internal static Touch[] fingers = new Touch[0];

        // Held buttons, and the presses and releases since the frame before, seen for one frame.
        internal class Buttons
        {
            internal HashSet<int> held = new HashSet<int>();
            HashSet<int> pressed = new HashSet<int>();
            HashSet<int> released = new HashSet<int>();
            internal HashSet<int> down = new HashSet<int>();
            internal HashSet<int> up = new HashSet<int>();

            internal void Set(int code, bool isDown)
            {
                if (isDown && held.Add(code))
                {
                    pressed.Add(code);
                }
                else if (!isDown && held.Remove(code))
                {
                    released.Add(code);
                }
            }

            internal void NextFrame()
            {
                down = pressed;
                up = released;
                pressed = new HashSet<int>();
                released = new HashSet<int>();
            }
        }

        public static Vector3 mousePosition
        {
            get { return fingers.Length > 0 ? (Vector3)fingers[0].position : mouse; }
        }

        public static int touchCount
        {
            get { return fingers.Length; }
        }

        public static Touch[] touches
        {
            get { return (Touch[])fingers.Clone(); }
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.held.Contains((int)key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.down.Contains((int)key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keys.up.Contains((int)key);
        }

        public static bool GetMouseButton(int button)
        {
            return mouseButtons.held.Contains(button) || Finger(button, TouchPhase.Began) || Finger(button, TouchPhase.Moved) || Finger(button, TouchPhase.Stationary);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseButtons.down.Contains(button) || Finger(button, TouchPhase.Began);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return mouseButtons.up.Contains(button) || Finger(button, TouchPhase.Ended);
        }

        // The finger in that phase, read as the left button.
        static bool Finger(int button, TouchPhase phase)
        {
            return button == 0 && fingers.Length > 0 && fingers[0].phase == phase;
        }

        internal static void NextFrame()
        {
            mouseButtons.NextFrame();
            keys.NextFrame();
        }

        internal static void Reset()
        {
            mouse = Vector3.zero;
            mouseButtons = new Buttons();
            keys = new Buttons();
            fingers = new Touch[0];
        }
    }

    public struct Touch
    {
        internal TouchPhase touchPhase;
        internal Vector2 touchPosition;

        public TouchPhase phase
        {
            get { return touchPhase; }
        }

        public Vector2 position
        {
            get { return touchPosition; }
        }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum KeyCode
    {
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        A = 97,
        H = 104,
        I = 105,
        Escape = 27,
        Keypad0 = 256,
        Keypad1 = 257,
        Keypad2 = 258,
        Keypad3 = 259,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274
    }
}
