using UnityEngine;

public class collisionSensor : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// The jet is matched by object name, so renaming "Jet Plane" stops crashes from ending the
	/// round. Its controls are disabled before the loss is shown.
	/// </summary>
	void OnCollisionEnter(Collision other) {
		Debug.Log(other.gameObject.name);
		if(other.gameObject.name=="Jet Plane")
		{
			other.gameObject.GetComponent<AeroplaneUserControl2Axis>().enabled = false;
			GameObject.FindGameObjectWithTag("MainCamera").SendMessage("triggerGameLose");
		}
	}
}
