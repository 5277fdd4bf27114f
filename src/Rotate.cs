/*
 * Spins the object every frame by each axis rate, in degrees per second, times the frame time.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	public float angleXPerSecond;
	public float angleYPerSecond;
	public float angleZPerSecond = 140f;
	
	void Update () {
		transform.Rotate(angleXPerSecond * Time.deltaTime, angleYPerSecond * Time.deltaTime, angleZPerSecond * Time.deltaTime);
	}
}
