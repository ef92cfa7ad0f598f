// Stand-in for the ControlFreak2 touch-input plug-in: a small working replacement that reads the
// engine's Input.
using UnityEngine;

namespace ControlFreak2.Internal { }

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static float GetAxis(string name) => Input.GetAxis(name);
		public static bool GetKey(KeyCode key) => Input.GetKey(key);
	}
}
