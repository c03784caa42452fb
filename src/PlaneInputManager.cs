using UnityEngine;
using System.Collections;
using UnityAndroid;
/// <summary>
/// Sits on the camera tagged MainCamera. Sensors and the camera reach it by method name through
/// SendMessage, so renaming a public method silently breaks those calls.
/// </summary>
public class PlaneInputManager : MonoBehaviour 
{	// control ui in-game 
	public tk2dUIProgressBar sliderBtn;//the current position of the progressbar related to the slider
	public float accelValue;//the progress result of sliderbtn
	public float horValue;//the horizontal result of joystick
	public float verValue;//the vertical result of joystick
	public bool brakeValue;//the brake result of joystick
	public GameObject pauseMenuUI;
	public GameObject joystickBtn;
	public Vector2 joystickY;
	public Vector2 joystickX;
	public float joystickXmax;
	public float joystickXmin;
	Vector3 temp;
	Vector3 stickPosition;//the knob position the stick values were last read from
	public tk2dTextMesh speed;//ui for    speed
    public tk2dTextMesh altitude;//ui for    altitude
	public tk2dTextMesh alignment;//ui for    alignment
	public tk2dTextMesh waypointTracker;//ui for    waypoint
	public int wayPointINT=0;
	public GameObject player;//jet reference
	public float startAltitude;//initial height for game in height algorthim
	public GameObject endPoint;//final waypoint for helping game alignment
	public GameObject gameWin;
	public GameObject gameLost;
	public GameObject warningMsg;
	public float warningTime;//timer for warning
	public GameObject[] waypoints;//waypoints in the game
	public int waypointCount;//number of waypoints
	public int currentWaypointCount=0;//currnet waypoint count
	public tk2dTextMesh gameOverText;
	public int levelCount;
	//audio
	public AudioClip landingAudio;//for half way audio
	public AudioClip takeoffAudio;//for first waypoint audio
	//slider
	public Transform throttleSlider;
	
	private MobilecoreAndroid mMobilecoreAndroid;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for an unset key, so a missing setting means muted; the splash scene
		// writes 1 at each launch.
		if(PlayerPrefs.GetInt("gameAudioVolume")==0){
			AudioListener.volume=0.0f;//audio muted
		}
		else
		{
			AudioListener.volume=1f;
		}
			waypointTracker.text = wayPointINT.ToString()+"/"+waypointCount.ToString();
			temp = joystickBtn.transform.position;
			joystickY.x = joystickBtn.transform.position.y-15;
			joystickY.y = joystickBtn.transform.position.y+15;
			joystickX.x = joystickBtn.transform.position.x-15;	
			joystickX.y = joystickBtn.transform.position.x+15;	
			temp.x = Mathf.Clamp(joystickBtn.transform.position.x,joystickX.x,joystickX.y);
			temp.y = Mathf.Clamp(joystickBtn.transform.position.y,joystickY.x,joystickY.y);
			player = GameObject.FindGameObjectWithTag("Player");//assignment for player
			endPoint = GameObject.FindGameObjectWithTag("end");//assignment for endpoint
			startAltitude = player.transform.position.y;//initial height
			
			// currentWaypointCount indexes the waypoints array while wayPointINT is the count
			// shown on screen; both start at 0 and advance together in incWaypointCount.
			GameObject.FindGameObjectWithTag("arrow").GetComponent<SmoothLookAt>().target = waypoints[currentWaypointCount].transform;//getting waypoint markers
		
		
	}
	
	// Update is called once per frame
	void LateUpdate () 
	{

		// The ad client is created once, on the first frame outside the editor; the win and lose
		// handlers call it under the same editor check.
		if(!Application.isEditor && null == mMobilecoreAndroid)
		{
			mMobilecoreAndroid = new MobilecoreAndroid(this.gameObject);
		}

		
		if(Vector3.Distance(player.transform.position,waypoints[currentWaypointCount].transform.position)<30&&currentWaypointCount<waypoints.Length-1)
		{
			incWaypointCount();
		}

		// Keeps the knob within local 1..1.32 on both axes. With the centre at 1.16 the stick
		// values range over -0.16..+0.16, e.g. x at 1.32 gives horValue 0.16.
		joystickBtn.transform.localPosition = new Vector3(Mathf.Clamp(joystickBtn.transform.localPosition.x,1,1.32f),Mathf.Clamp(joystickBtn.transform.localPosition.y,1,1.32f),-1);//adjusting the ui position
		if(joystickBtn.transform.localPosition!=stickPosition){//the stick sets the values only when its knob moves, so a button's value holds meanwhile
			stickPosition = joystickBtn.transform.localPosition;
			verValue = joystickBtn.transform.localPosition.y-1.16f;//measuring the change of verticle position of the stick
			horValue = joystickBtn.transform.localPosition.x-1.16f;//measuring the change of horizontal position of the stick
		}
		// Shown speed is the rigidbody speed times 4, so 10 units per second displays as 40.
		speed.text = ((player.GetComponent<AeroplaneUserControl2Axis>().rigidbody.velocity.magnitude)*4).ToString();//ui
        // Height is measured from the start height captured in Start, so the runway start reads 0.
        altitude.text = (player.transform.position.y - startAltitude).ToString();//ui
		// Signed sideways offset from the end point; 0 means lined up with it.
		alignment.text = (player.transform.position.x-endPoint.transform.position.x).ToString();//ui
		
		// The timer runs only while the warning is shown and uses scaled time, so pausing stops
		// it. After 30 seconds off course the round is lost 4 seconds later through
		// triggerCamHold. deactivateDeviationWarning resets it.
		if(warningMsg.gameObject.active){//for warning cam transition time
			warningTime+=Time.deltaTime;
			if(warningTime > 30){
				GameObject.FindGameObjectWithTag("MainCamera").SendMessage("triggerCamHold");
				warningTime=0;
				}
			}
		//slider
			throttleSlider.eulerAngles = 
				new Vector3(throttleSlider.eulerAngles.x,throttleSlider.eulerAngles.y,-sliderBtn.Value*90);
	}
	/// <summary>
	/// The activeSelf check starts the warning sound only once per entry into the zone, not on
	/// every call.
	/// </summary>
	public void activateDeviationWarning(){
		if(warningMsg.activeSelf==false){
   			gameObject.audio.Play();
			warningMsg.SetActive(true);
		}
 	}//for enable warning msg
	public void deactivateDeviationWarning(){
		if(warningMsg.activeSelf==true){
			warningMsg.SetActive(false);
			gameObject.audio.Stop();
			warningTime = 0;
		}
	}//for disbale warning msg
	/// <summary>
	/// Freezes the follow camera, then reports a loss after 4 seconds. WaitForSeconds uses scaled
	/// time, so a pause delays it.
	/// </summary>
	public void triggerCamHold(){
		GameObject.FindGameObjectWithTag("jetCam").GetComponent<AutoCam>().enabled = false;//for game win/lose camera holding
		StartCoroutine(triggerGameOver(4));//for game win/lose time delay
	}//for game win/lose camera holding
	
	public IEnumerator triggerGameOver(float delay){
		yield return new WaitForSeconds(delay);
		triggerGameLose();//trigger game lose message
	}//for game win/lose time delay
	
	void joystickReset(){
		Debug.Log("joystickReset");
		joystickBtn.transform.localPosition = new Vector3(1.16f,1.16f,-1);
		horValue = 0;
		verValue = 0;
	}//reset for the ui stick
	
	/// <summary>
	/// Takeoff audio plays on the first waypoint only, while wayPointINT is still 0. Landing audio
	/// plays on the device when the count reaches waypointCount-1, e.g. the 9th of 10.
	/// </summary>
	public void incWaypointCount(){
		if(wayPointINT==0){
			AudioSource.PlayClipAtPoint(takeoffAudio,transform.position);//takeoff audio transition
		}//audio for takeoff
		wayPointINT = wayPointINT+1;//waypoint count increment
		waypointTracker.text = wayPointINT.ToString()+"/"+waypointCount.ToString();//updating the display info
		
		currentWaypointCount = currentWaypointCount+1;//waypoint count increment
		GameObject.FindGameObjectWithTag("arrow").GetComponent<SmoothLookAt>().target = waypoints[currentWaypointCount].transform;//updating waypoint marker
		if(!Application.isEditor&&wayPointINT == waypointCount-1){
			AudioSource.PlayClipAtPoint(landingAudio,transform.position);//landing audio transition
									
		}//audio for landing
		
	}
	/// <summary>
	/// timeScale 0 freezes physics, the warning timer and the game-over delay. Volume drops to 0.1
	/// unless sound is off.
	/// </summary>
	public void pauseMenu(){//traffic cop camera off when pause menu appears
		GameObject.FindGameObjectWithTag("radarCam").GetComponent<Camera>().enabled = false;
		pauseMenuUI.SetActive(true);
		Time.timeScale=0;
		if(PlayerPrefs.GetInt("gameAudioVolume")==0){
			AudioListener.volume=0.0f;
		}
		else
		{
			AudioListener.volume=0.1f;
		}		
	}//pausing the game
	public void resumeGame(){//traffic cop camera back on when pause menu disabled
		GameObject.FindGameObjectWithTag("radarCam").GetComponent<Camera>().enabled = true;
		pauseMenuUI.SetActive(false);
		Time.timeScale=1;
		if(PlayerPrefs.GetInt("gameAudioVolume")==0){
			AudioListener.volume=0.0f;
		}
		else
		{
			AudioListener.volume=1f;
		}		
	}//resume game
	
	/// <summary>
	/// timeScale persists across scene loads, so it is reset before leaving. Pause, win and lose
	/// set it to 0.
	/// </summary>
	public void levelSelect(){
			Time.timeScale=1; 
			Application.LoadLevel("LevelMenu"); 
		
	}//load level buttons when game paused
	public void restartGame(){
			Time.timeScale=1; 
			Application.LoadLevel(Application.loadedLevel); 
		
	}//restart button when game paused
	
	public void exitGame(){
		Time.timeScale=1; 
		Application.LoadLevel("StartMenu"); 
	}//exit to main menu
	
	
	public void triggerGameWin(){
		GameObject.FindGameObjectWithTag("radarCam").SetActive(false);//traffic cop disabled when game win
		if(!Application.isEditor)
		{
			mMobilecoreAndroid.ShowOfferwall();
		}//ad pop-up

		// Keeps the best waypoint count per level under "LVL<n>" and "LVL<n>Total" for the level
		// menu's stars and unlocks. An unset key reads 0, so any win with at least one waypoint is
		// saved.
		if(wayPointINT>PlayerPrefs.GetInt("LVL"+levelCount)){
	    	PlayerPrefs.SetInt("LVL"+levelCount.ToString(),wayPointINT);
	    	PlayerPrefs.SetInt("LVL"+levelCount.ToString()+"Total",waypointCount);
		}
		gameWin.SetActive(true);		
		Time.timeScale=0;

	}
	public void triggerGameLose(){
		GameObject.FindGameObjectWithTag("radarCam").SetActive(false);//traffic cop disabled when game lose
		if(!Application.isEditor)
		{
			mMobilecoreAndroid.ShowOfferwall();
		}//ad pop-up
		gameLost.SetActive(true);
		Time.timeScale=0;
	}
	public void triggerGameLoseLessWaypoint(){
		gameOverText.text = "        Game Lost \n Not Enough Waypoint Cleared !";//in-landing situation where waypoints count is less thatn half
		gameLost.SetActive(true);
		Time.timeScale=0;
	}
	
	/// <summary>
	/// Button input uses ±0.6, well beyond the stick's ±0.16 range.
	/// </summary>
	public void leftHorzValue(){horValue = -0.6f;}//button for moving left
	public void rightHorzValue(){horValue = 0.6f;}//button for moving right
	public void resetHorzValue(){horValue = 0;}//reset for the horizontal button
	
	public void upVerzValue(){verValue = 0.6f;}//button for moving up
	public void downVerzValue(){verValue = -0.6f;}//button for moving down
	public void resetVerzValue(){verValue = 0;}//reset for the vertical button
	
	public void brakzValue(){brakeValue = true;}//button for brake
	public void resetBrakeValue(){brakeValue = false;}//reset for brake
	
	public void sliderInput(){accelValue = sliderBtn.Value;}//for the speed slide value assignment
	/// <summary>
	/// Releasing the slider sets -1, not 0.
	/// </summary>
	public void resetSliderInput(){accelValue = -1;}//reset for the speed slide value
}
