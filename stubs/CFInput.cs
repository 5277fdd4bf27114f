// Stand-in for the Control Freak store package's input class (CFInput): its buttons are the
// stand-in engine's Input buttons.
using UnityEngine;

public static class CFInput
{
	public static bool GetButton(string buttonName)
	{
		return Input.GetButton(buttonName);
	}
}
