/*
 * Stores audio as on, fades blackImg out, waits one second, fades it back in and then loads
 * StartMenu.
 */
using UnityEngine;
using System.Collections;

public class splashScene : MonoBehaviour {
	public tk2dSprite blackImg;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("gameAudioVolume",1);
		StartCoroutine("fadeOff");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	IEnumerator fadeOff()
{
	while(blackImg.color.a>0)
	{
		Color temp=blackImg.color;
		// At 0.5 per second a fade from alpha 1 takes about two seconds, yielding each frame.
		temp.a-=0.5f*Time.deltaTime;
		blackImg.color=temp;
		yield return 0;
	}

	yield return new WaitForSeconds(1);
	StartCoroutine("fadeIn");
}
	
	IEnumerator fadeIn()
{
	while(blackImg.color.a<1)
	{
		Color temp=blackImg.color;
		temp.a+=0.5f*Time.deltaTime;
		blackImg.color=temp;
		yield return 0;
	}

	Application.LoadLevel("StartMenu");
}
}
