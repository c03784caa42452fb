using UnityEngine;

public class landingSensor : MonoBehaviour {

	public GameObject mainCam;
	
	// Use this for initialization
	void Start () {
		
		mainCam = GameObject.FindGameObjectWithTag("MainCamera");//getting scene camera
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs on every physics step while a collider stays inside, so the result fires as soon as
	/// speed falls under 8 with the wheel grounded. The half is integer division: 7 waypoints needs
	/// 3.
	/// </summary>
	void OnTriggerStay(Collider other) { 
		 
		if(other.gameObject.tag =="body"&&
			mainCam.GetComponent<PlaneInputManager>().wayPointINT >= mainCam.GetComponent<PlaneInputManager>().waypointCount/2)//if plane body is in and at least half the waypoints are crossed
		{
			GameObject w = GameObject.FindGameObjectWithTag("wheel");//wheel object
			Debug.Log(w.GetComponent<WheelCollider>().isGrounded);
			if(other.gameObject.transform.root.transform.rigidbody.velocity.magnitude<8f&&w.GetComponent<WheelCollider>().isGrounded){//if landing velocity below 8;landing gear on ground
				GameObject.FindGameObjectWithTag("MainCamera").SendMessage("triggerGameWin");
			}
			
	}	
		
		// The same slow grounded landing below the half threshold ends as a loss instead of a win.
		if(other.gameObject.tag =="body"&&
			mainCam.GetComponent<PlaneInputManager>().wayPointINT < mainCam.GetComponent<PlaneInputManager>().waypointCount/2)//if plane body is in and less than half the waypoints are crossed
		{
			GameObject w = GameObject.FindGameObjectWithTag("wheel");
			 if(other.gameObject.transform.root.transform.rigidbody.velocity.magnitude<8f&&w.GetComponent<WheelCollider>().isGrounded){//if landing velocity below 8;landing gear on ground
				GameObject.FindGameObjectWithTag("MainCamera").SendMessage("triggerGameLoseLessWaypoint");// game claculate - less waypoints
			}
			
	}	
}
}
