// Stand-in for CnControls' CnInputManager (virtual joystick and buttons). There is no on-screen
// control: the host drives the joystick with the added setter CnInputManager.SetAxis(name, value)
// ("Horizontal", "Vertical"; GetAxisRaw reads them back, 0 when never set). Nothing presses an
// on-screen button, so GetButtonDown is never true.
using System.Collections.Generic;

namespace CnControls
{
	public static class CnInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		public static float GetAxisRaw(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static bool GetButtonDown(string buttonName) { return false; }
	}
}
