// Stand-in for the Easy Touch store package's joystick (EasyJoystick): the gravity that the
// player's zones set on its y axis. Nothing is drawn or read from the screen.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public float yAxisGravity;
}
