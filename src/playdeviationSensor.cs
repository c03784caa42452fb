/*
 * Keeps the deviation warning on while a collider tagged body is inside this trigger, by sending
 * activateDeviationWarning to the MainCamera object on entry and deactivateDeviationWarning on
 * exit.
 */
using UnityEngine;

public class playdeviationSensor : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {   
		
		if(other.gameObject.tag =="body")
			{
			GameObject.FindGameObjectWithTag("MainCamera").SendMessage("activateDeviationWarning");
			}
	}
	
	void OnTriggerExit(Collider other) {      
		
		if(other.gameObject.tag =="body")
			{
			GameObject.FindGameObjectWithTag("MainCamera").SendMessage("deactivateDeviationWarning");
			}
	}
}
