// Stands in for Control Freak 2 (touch controls): the InputRig holding axis and button state,
// and the static CF2Input that reads the active rig.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public class InputRig : MonoBehaviour
    {
        private Dictionary<string, float> axes = new Dictionary<string, float>();
        private Dictionary<string, bool> buttons = new Dictionary<string, bool>();
        private bool touchControlsHidden;

        /// <summary>Set by the touch controls (or the host).</summary>
        public void SetAxis(string name, float value) { axes[name] = value; }
        public void SetButton(string name, bool pressed) { buttons[name] = pressed; }

        public float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
        public float GetAxisRaw(string name) { return GetAxis(name); }
        public bool GetButton(string name) { bool b; return buttons.TryGetValue(name, out b) && b; }

        public bool AreTouchControlsHiddenManually() { return touchControlsHidden; }

        public void ShowOrHideTouchControls(bool show, bool noAnimation)
        {
            touchControlsHidden = !show;
        }
    }

    public static class CF2Input
    {
        public static InputRig activeRig;

        public static float GetAxis(string name) { return activeRig != null ? activeRig.GetAxis(name) : 0f; }
        public static float GetAxisRaw(string name) { return activeRig != null ? activeRig.GetAxisRaw(name) : 0f; }
        public static bool GetButton(string name) { return activeRig != null && activeRig.GetButton(name); }
    }
}
