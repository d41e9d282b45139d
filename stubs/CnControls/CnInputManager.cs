// Stand-in for CnControls' CnInputManager (virtual joystick and buttons). There is no on-screen
// control: the host drives it with the added setters CnInputManager.SetAxis(name, value) (e.g.
// "Horizontal", "Vertical"; GetAxis/GetAxisRaw read them back, 0 when never set) and
// CnInputManager.PressButton(name) (GetButtonDown(name) is true during the next frame).
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
	public static class CnInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly Dictionary<string, int> pressedFrame = new Dictionary<string, int>();

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		public static void PressButton(string buttonName) { pressedFrame[buttonName] = Time.frameCount + 1; }

		public static float GetAxisRaw(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }

		public static bool GetButtonDown(string buttonName)
		{
			int f;
			return pressedFrame.TryGetValue(buttonName, out f) && f == Time.frameCount;
		}
	}
}
