/*
 * Acts when a collider tagged Player enters the trigger, according to TeleportTo. It loads a scene
 * by name, moves the player to fixed coordinates or to another object's position plus an offset,
 * or opens a web page. The last three play TeleportationSound on this object's AudioSource first.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {

	public TeleportTarget TeleportTo;
	
	public string AnotherSceneName;
	public Vector3 AnotherPlaceCoordinates;
	public GameObject AnotherObject;
	public Vector3 OffsetAboutObject;
	
	public bool EnablePlayerRotation;
	public Vector3 PlayerRotation;
	
	public AudioClip TeleportationSound;

	void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "Player"){  		
        	if(TeleportTo == TeleportTarget.AnotherMainScene){
        		Application.LoadLevel(AnotherSceneName);
        	}else if(TeleportTo == TeleportTarget.AnotherPlace){
        		this.audio.clip = TeleportationSound;
        		this.audio.Play();
        		other.gameObject.transform.position = AnotherPlaceCoordinates;
        		// The rotation is set as absolute Euler angles and is not added to the player's
        		// current facing.
        		if(EnablePlayerRotation) other.gameObject.transform.eulerAngles = PlayerRotation;
        	}else if(TeleportTo == TeleportTarget.AnotherObject){
        		this.audio.clip = TeleportationSound;
        		this.audio.Play();
        		// The offset is added per axis, so an object at (2,0,5) with offset (0,1,0) puts
        		// the player at (2,1,5).
        		other.gameObject.transform.position = new Vector3(AnotherObject.transform.position.x + OffsetAboutObject.x, AnotherObject.transform.position.y + OffsetAboutObject.y, AnotherObject.transform.position.z + OffsetAboutObject.z);
        		if(EnablePlayerRotation) other.gameObject.transform.eulerAngles = PlayerRotation;
        	}else if(TeleportTo == TeleportTarget.OpenURL){
        		this.audio.clip = TeleportationSound;
        		this.audio.Play();
        		Application.OpenURL("http://www.youtube.com/watch?v=p-RJyl2AxCU");
        	}
        }
    }
}
