// Stand-in for the Simple Waypoint System store package (SWS): the two movers that carStop
// holds, with the speed it reads and sets. No path is followed.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public float speed;

		public void ChangeSpeed(float value)
		{
			speed = value;
		}
	}

	public class minimalMove : MonoBehaviour
	{
		public float speed;

		public void ChangeSpeed(float value)
		{
			speed = value;
		}
	}
}
