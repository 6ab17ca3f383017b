/*
 * Each frame, spins the object around world axes from the active InControl device's left stick, at
 * up to 500 degrees per second.
 */
namespace BasicExample
{
	using UnityEngine;
	using InControl;

	
	public class CubeController : MonoBehaviour
	{
		void Update()
		{
			var device = InputManager.ActiveDevice;
			transform.Rotate( Vector3.down, 500.0f * Time.deltaTime * device.LeftStickX, Space.World );
			transform.Rotate( Vector3.right, 500.0f * Time.deltaTime * device.LeftStickY, Space.World );
		}
	}
}
