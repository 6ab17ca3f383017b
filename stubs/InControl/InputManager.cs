// Stand-in for the InControl input plug-in: the active device's left stick, read from the engine's
// joystick axes joystickAxis1 (x) and joystickAxis2 (y), as PadInputMapping names them.
using UnityEngine;

namespace InControl
{
	public class InputDevice
	{
		public float LeftStickX
		{
			get { return Input.GetAxis("joystickAxis1"); }
		}

		public float LeftStickY
		{
			get { return Input.GetAxis("joystickAxis2"); }
		}
	}

	public static class InputManager
	{
		static readonly InputDevice device = new InputDevice();

		public static InputDevice ActiveDevice
		{
			get { return device; }
		}
	}
}
