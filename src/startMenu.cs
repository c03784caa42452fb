using UnityEngine;

public class startMenu : MonoBehaviour {
	public GameObject loadingMenu;//loading
	public int audioVolume;//audio on/off int declaration
	public tk2dSprite buttonImg;//audio button
	public GameObject optionsMenuUI;//setting panel
	public GameObject objMenuUI;//objective panel
	public GameObject moreGamesMenuUI;//more games panel
	
	// Use this for initialization
	void Start () {
		// An unset key reads 0 and shows sound off. The splash scene writes 1, so it normally
		// starts on.
		audioVolume = PlayerPrefs.GetInt("gameAudioVolume");//audio on/off default setting setup
		if(audioVolume==0)
		{buttonImg.SetSprite("sound_off");}/// off sound image
		else{buttonImg.SetSprite("sound_on");}//on sound image
	}
	
	// Update is called once per frame
	void Update () {
			// On Android, Escape is the back button, so back quits from the main menu.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit(); //closing the game
			}
	}
	
	
	
	
	
	
	void startGame(){Application.LoadLevel("LevelMenu");loadingMenu.SetActive(true);}//loading for main game scene
	
	
	void quitGame(){
		Application.Quit();
	}//for closing the game
	
	
	void optionsMenu(){optionsMenuUI.SetActive(true);}//enabling setting menu panel
	
	void objMenu(){objMenuUI.SetActive(true);}//enabling objective menu panel
	
	void moreGamesMenu(){moreGamesMenuUI.SetActive(true);}//enabling moregames menu panel
	
	
	void optionsMenuBack(){optionsMenuUI.SetActive(false);}//disabling setting menu panel
	
	void objMenuBack(){objMenuUI.SetActive(false);}//disabling objective menu panel
	
	void raceGame(){Application.OpenURL("market://details?id=com.lanrotro.trafficcityracer");}//raceGame related link
	void deerHunt(){Application.OpenURL("market://details?id=com.lanrotro.wildhunt");}//deerHunt related link
	void moreOptionsBack(){moreGamesMenuUI.SetActive(false);}//disabling moregames menu panel
	
	/// <summary>
	/// Flips and saves at once. PlaneInputManager reads the same key at start, pause and resume.
	/// </summary>
	void updateAudio(){//audio on/off
		if(audioVolume==0)
		{
			audioVolume = 1;
			PlayerPrefs.SetInt("gameAudioVolume",audioVolume);
			buttonImg.SetSprite("sound_on");
		}
		else
		{
			audioVolume = 0;
			PlayerPrefs.SetInt("gameAudioVolume",audioVolume);
			buttonImg.SetSprite("sound_off");	
		}

	}//update audio img
	}
