using UnityEngine;

public class move : MonoBehaviour {
	public float speed = 0.1f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0)
		{
		    if (Input.GetTouch(0).phase == TouchPhase.Moved)
		    {
		        Vector2 pos  = Input.GetTouch(0).deltaPosition;
		        // deltaPosition is the first touch's movement in pixels since the last frame. The
		        // object moves the opposite way, scaled by speed.
		        transform.Translate(-pos.x*speed, -pos.y*speed, 0);
		    }   
		}
	}

}
