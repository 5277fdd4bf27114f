/*
 * When a collider tagged Player enters the trigger, enables the renderers of go_Show and disables
 * those of go_Hide; nothing here reverses it.
 */
using UnityEngine;

public class ShowText : MonoBehaviour {

	public GameObject[] go_Show;
	public GameObject[] go_Hide;
	
	void OnTriggerEnter(Collider other) {
        if(other.gameObject.tag == "Player"){
        	foreach(GameObject GO in go_Show){
        		GO.renderer.enabled = true;
        	}
        
        	foreach(GameObject GOH in go_Hide){
        		GOH.renderer.enabled = false;
        	}
        }
    }
}
