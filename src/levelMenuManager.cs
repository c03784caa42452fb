/*
 * Builds the level-select screen from saved results. For each level 1 to 10 it reads the waypoints
 * cleared and the level's waypoint total, which PlaneInputManager.triggerGameWin stores under LVLn
 * and LVLnTotal. It then shows at most one of three star graphics per button, and unlocks each
 * level with a saved score plus the level after it. The button methods show the loading panel
 * before switching scenes.
 */
using UnityEngine;

public class levelMenuManager : MonoBehaviour {
	
	public GameObject loadingMenu;
	/// <summary>
	/// Indexed by level number 1 to 10, so slot 0 is never read; totalStarCount, buttonRef and
	/// lockImage are indexed the same way.
	/// </summary>
	public int[] starCount;
	public int[] totalStarCount;
	public GameObject[] buttonRef;
	public GameObject[]lockImage;
	public GameObject[]buttonLink;
	
	// Use this for initialization
	void Start () {
		
		// Every star graphic is hidden first, so a level with no result, or one below half its
		// total, shows no star after starCalc runs.
		for (int x=1;x<=10;x++)
		{
			Debug.Log(x);
			
			
			buttonRef[x].transform.FindChild("ButtonGraphicStar1").transform.gameObject.SetActive(false);
			buttonRef[x].transform.FindChild("ButtonGraphicStar2").transform.gameObject.SetActive(false);
			buttonRef[x].transform.FindChild("ButtonGraphicStar3").transform.gameObject.SetActive(false);
			
		}
		// PlayerPrefs.GetInt returns 0 for a key never written, so an unplayed level has both
		// values 0.
		starCount[1] = PlayerPrefs.GetInt("LVL1");
		totalStarCount[1] = PlayerPrefs.GetInt("LVL1Total");
		starCount[2] = PlayerPrefs.GetInt("LVL2");
		totalStarCount[2] = PlayerPrefs.GetInt("LVL2Total");
		starCount[3] = PlayerPrefs.GetInt("LVL3");
		totalStarCount[3] = PlayerPrefs.GetInt("LVL3Total");
		starCount[4] = PlayerPrefs.GetInt("LVL4");
		totalStarCount[4] = PlayerPrefs.GetInt("LVL4Total");
		starCount[5] = PlayerPrefs.GetInt("LVL5");
		totalStarCount[5] = PlayerPrefs.GetInt("LVL5Total");
		starCount[6] = PlayerPrefs.GetInt("LVL6");
		totalStarCount[6] = PlayerPrefs.GetInt("LVL6Total");
		starCount[7] = PlayerPrefs.GetInt("LVL7");
		totalStarCount[7] = PlayerPrefs.GetInt("LVL7Total");
		starCount[8] = PlayerPrefs.GetInt("LVL8");
		totalStarCount[8] = PlayerPrefs.GetInt("LVL8Total");
		starCount[9] = PlayerPrefs.GetInt("LVL9");
		totalStarCount[9] = PlayerPrefs.GetInt("LVL9Total");
		starCount[10] = PlayerPrefs.GetInt("LVL10");
		totalStarCount[10] = PlayerPrefs.GetInt("LVL10Total");
		 
		starCalc(starCount[1],totalStarCount[1],1);
		starCalc(starCount[2],totalStarCount[2],2);
		starCalc(starCount[3],totalStarCount[3],3);
		starCalc(starCount[4],totalStarCount[4],4);
		starCalc(starCount[5],totalStarCount[5],5);
		starCalc(starCount[6],totalStarCount[6],6);
		starCalc(starCount[7],totalStarCount[7],7);
		starCalc(starCount[8],totalStarCount[8],8);
		starCalc(starCount[9],totalStarCount[9],9);
		starCalc(starCount[10],totalStarCount[10],10);


		// A level with any saved score loses its own lock, and the next level's lock image is
		// hidden and its button's tk2dUIItem enabled, so clearing a level opens the one after it.
		for(int x=1;x<=10;x++)//unlock available level
		{
			if(starCount[x]>0)
			{
				lockImage[x].SetActive(false);
				
				if(lockImage[x+1]!=null)
					{
					lockImage[x+1].SetActive(false);
					buttonRef[x+1].GetComponent<tk2dUIItem>().enabled=true;
					}
			}
		}
	}
	
	/// <summary>
	/// The three checks run in order and each one hides the other two graphics, so the highest tier
	/// reached wins. Example with a total of 6: 3 cleared reaches half and shows Star1, 4 reaches
	/// 6/1.5 = 4 and shows Star2, 6 equals the total and shows Star3. A total of 0 skips every
	/// check and leaves the level starless.
	/// </summary>
	void starCalc(float starsAcq, float totalStar,int levelNum)//star calculation
	{
		if(totalStar!=0){
		if(starsAcq>=(totalStar/2)){//star1
			buttonRef[levelNum].transform.FindChild("ButtonGraphicStar1").transform.gameObject.SetActive(true);
			buttonRef[levelNum].transform.FindChild("ButtonGraphicStar2").transform.gameObject.SetActive(false);
			buttonRef[levelNum].transform.FindChild("ButtonGraphicStar3").transform.gameObject.SetActive(false);
		}
		if(starsAcq>=totalStar/1.5f){//star2
			buttonRef[levelNum].transform.FindChild("ButtonGraphicStar1").transform.gameObject.SetActive(false);
			buttonRef[levelNum].transform.FindChild("ButtonGraphicStar2").transform.gameObject.SetActive(true);
			buttonRef[levelNum].transform.FindChild("ButtonGraphicStar3").transform.gameObject.SetActive(false);
		}
		if(starsAcq==totalStar){//star3
			buttonRef[levelNum].transform.FindChild("ButtonGraphicStar1").transform.gameObject.SetActive(false);
			buttonRef[levelNum].transform.FindChild("ButtonGraphicStar2").transform.gameObject.SetActive(false);
			buttonRef[levelNum].transform.FindChild("ButtonGraphicStar3").transform.gameObject.SetActive(true);
		}
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
	 void backBtn(){//back to main menu
		// The loading panel is shown before Application.LoadLevel; each level method below does
		// the same with the scene named LVLn.
		loadingMenu.SetActive(true);
		Application.LoadLevel("StartMenu");
	}
		
		//levels
	 void L1(){loadingMenu.SetActive(true);Application.LoadLevel("LVL1");}
	 void L2(){loadingMenu.SetActive(true);Application.LoadLevel("LVL2");}
	 void L3(){loadingMenu.SetActive(true);Application.LoadLevel("LVL3");}
	 void L4(){loadingMenu.SetActive(true);Application.LoadLevel("LVL4");}
	 void L5(){loadingMenu.SetActive(true);Application.LoadLevel("LVL5");}
	 void L6(){loadingMenu.SetActive(true);Application.LoadLevel("LVL6");}
	 void L7(){loadingMenu.SetActive(true);Application.LoadLevel("LVL7");}
	 void L8(){loadingMenu.SetActive(true);Application.LoadLevel("LVL8");}
	 void L9(){loadingMenu.SetActive(true);Application.LoadLevel("LVL9");}
	 void L10(){loadingMenu.SetActive(true);Application.LoadLevel("LVL10");}
	 
	 
	
}
