// Stand-in for Standard Assets' CrossPlatformInputManager: the host sets the virtual axes that the
// on-screen joystick would move; an unset axis reads 0.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void SetAxis(string name, float value) => axes[name] = value;

		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}
}
