/*
 * Runs the home screen: Start restores the music and sound preferences into sprites and the mute
 * flag, and Update watches mouse presses. A horizontal drag of more than 300 world units between
 * press and release plays the jump and door animations, then loads one of two game scenes at
 * random. The settings, music, sound and info helpers animate panels and swap button sprites
 * through coroutines, and they share the isShowInfo flag with Update, which clears it on every
 * press.
 */
using UnityEngine;
using System.Collections;
using System;
public class Home : MonoBehaviour {
	public GameObject leaderBoardObj;
	public GameObject settingObj;
	private bool movingSetting;
	private bool movingLeader;
	
	Vector3 startPos;
	Vector3 endPos;
	
	public AudioManager audioManager;
	public AudioSource audioSource;
	
	public GameObject leaderBoardCircle1;
	public GameObject leaderBoardCircle2;
	public GameObject leaderBoardCircle3;
	
	public GameObject settingCircle1;
	public GameObject settingCircle2;
	public GameObject settingCircle3;
	
	public tk2dSprite soundSprite;
	public tk2dSprite musicSprite;
	public tk2dSprite inforSprite;
	
	public tk2dSpriteAnimator character;
	public tk2dSpriteAnimator door;
	
	public GameObject maskObj;
	public GameObject inforObj;
	
	private bool isShowInfo;
	

	
	void Start () {
		GoogleAnalytics.instance.LogScreen("Robo_Home");
		

		
		AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.SMART_BANNER, AdMobAdPlacement.TopCenter);
		
		startPos = Vector3.zero;
		endPos = Vector3.zero; 
		
		isShowInfo = false;
		
		// A missing "Music" key reads as 0, so music starts unmuted until a toggle stores 1.
		int music = PlayerPrefs.GetInt("Music");
		if(music == 0)
		{
			musicSprite.SetSprite("M-active-normal");
			audioSource.mute = false;
		}
		else
		{
			musicSprite.SetSprite("M-deactive-normal");
			audioSource.mute = true;
		}
		
		// Writing the value back normalizes it: 0 stays 0 and any other stored number becomes 1.
		int sound = PlayerPrefs.GetInt("Sound");
		if(sound == 0)
		{
			soundSprite.SetSprite("S-active-normal");
			PlayerPrefs.SetInt("Sound", 0);
		}
		else
		{
			soundSprite.SetSprite("S-deactive-normal");
			PlayerPrefs.SetInt("Sound", 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector2 pos = Input.mousePosition;
        						
		// now convert that position into world space coordinates, this isn't 100% right
		// because of the z coordinate, it should really be the z coordinate where the object your clicking on is
		// when checking if you click on specific objects, but just to show how to use it like this is fine.
		var convert = Camera.main.ScreenToWorldPoint(new Vector3(pos.x, pos.y, -10));	
		// A press cancels any running info scroll: it hides the mask, returns the panel to its
		// start position and stops Info's shared speed.
		if(Input.GetMouseButtonDown( 0 ))
		{
			startPos = new Vector3(convert.x, convert.y, -10f);
			
			maskObj.SetActive(false);
			inforObj.transform.localPosition = new Vector3(529.4f, -959.8f, 0);
			Info.speed = 0f;
			isShowInfo = false;
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

		if(Input.GetMouseButtonUp( 0 ))
		{
			endPos = new Vector3(convert.x, convert.y, -10f);
			// Only the horizontal distance counts; e.g. a press at x 100 and a release at x -250
			// give -350, which passes the -300 bound in the other direction.
			if(endPos.x - startPos.x > 300 || endPos.x - startPos.x < -300)
			{
				// Both vectors are built with z -10, so they never equal zero once assigned; this
				// only blocks a release when no press has been recorded since Start.
				if(startPos != Vector3.zero && endPos != Vector3.zero)
				{
					audioManager.ConFirm();
					StartCoroutine(LoadGame());
				}
			}
			
		}
	}
	
	private IEnumerator LoadGame()
	{
		GoogleAnalytics.instance.LogScreen("Robo_Home");

		AdMobAndroid.hideBanner(true);
		character.Play("Jump");
		door.Play("Open");
		StartCoroutine(MoveCharacter());
		// MoveCharacter takes 0.4 s, so waiting 0.5 s lets the drop finish before the scene is
		// replaced.
		yield return new WaitForSeconds(0.5f);
		
		// The integer Range excludes its upper bound, giving 0 or 1 with equal chance.
		int random = UnityEngine.Random.Range(0, 2);
		if(random == 0)
		{
			Application.LoadLevel("mainGame1");
		}
		else
		{
			Application.LoadLevel("mainGame2");
		}
	}
	
	private void MoveSetting()
	{
		if(!isShowInfo)
		{
			audioManager.ConFirm();
			// The flag blocks a second slide until MoveObjectSetting finishes and clears it; the x
			// > 600 test picks the direction, e.g. a panel at 900 slides to -300, and one at -300
			// slides back to 900.
			if(!movingSetting)
			{
				StartCoroutine(RotateObjectSetting(true));
				if(settingObj.transform.localPosition.x > 600)
				{
					StartCoroutine(MoveObjectSetting(true));
				}
				else
				{
					StartCoroutine(MoveObjectSetting(false));
				}				
			}
		}

	}
	
	private void MoveLeader()
	{
		OnClanSDKHandler.Instance.ShowLeaderBoard();
	}
	
	private IEnumerator MoveObjectSetting(bool direction)
	{
		movingSetting = true;
		float timeToBound = 0.5f;
		Vector3 startPos = settingObj.transform.localPosition;
		Vector3 endPos;
		
		if(direction)
		{
			endPos = new Vector3(startPos.x - 1200, settingObj.transform.localPosition.y, 0);
		}
		else
		{
			endPos = new Vector3(startPos.x + 1200, settingObj.transform.localPosition.y, 0);
		}
		
		// A rate of 2 advances i by deltaTime*2 per frame, about 30 frames at 60 fps; Lerp clamps
		// t at 1, so the last frame lands exactly on endPos even when i overshoots.
		float i = 0.0f;
		float rate = 1.0f/timeToBound;
		while (i < 1.0f) {
		    i += Time.deltaTime * rate;
		    settingObj.transform.localPosition = Vector3.Lerp(startPos, endPos, i);
		    yield return 0;
		}
		movingSetting = false;
	}
	
	private IEnumerator MoveObjectLeaderBoard(bool direction)
	{
		movingLeader = true;
		float timeToBound = 0.5f;
		Vector3 startPos = leaderBoardObj.transform.localPosition;
		Vector3 endPos;
		
		if(direction)
		{
			endPos = new Vector3(startPos.x + 1200, leaderBoardObj.transform.localPosition.y, 0);
		}
		else
		{
			endPos = new Vector3(startPos.x - 1200, leaderBoardObj.transform.localPosition.y, 0);
		}
		
		float i = 0.0f;
		float rate = 1.0f/timeToBound;
		while (i < 1.0f) {
		    i += Time.deltaTime * rate;
		    leaderBoardObj.transform.localPosition = Vector3.Lerp(startPos, endPos, i);
		    yield return 0;
		}
		movingLeader = false;
	}
	
	private IEnumerator RotateObjectLeaderBoard(bool direction)
	{
		movingLeader = true;
		float timeToBound = 0.5f;
		
		float rate = 1.0f/timeToBound;
		Vector3 endAngle = new Vector3(0, 0, 360);
		
		Vector3 endAngle2 = new Vector3(0, 0, -360);
		
		Vector3 endAngle3 = new Vector3(0, 0, 360);
				
		float i = 0.0f;
		
		// The first and third circles turn +360 degrees and the second turns -360, so all end at
		// their start orientation after 0.5 s.
		while (i < 1.0f) {
		    i += Time.deltaTime * rate;
		    leaderBoardCircle1.transform.eulerAngles = Vector3.Lerp(Vector3.zero, endAngle, i);
			leaderBoardCircle2.transform.eulerAngles = Vector3.Lerp(Vector3.zero, endAngle2, i);
			leaderBoardCircle3.transform.eulerAngles = Vector3.Lerp(Vector3.zero, endAngle3, i);
		    yield return 0;
		}
		movingLeader = false;
	}
	
	private IEnumerator RotateObjectSetting(bool direction)
	{
		movingLeader = true;
		float timeToBound = 0.5f;
		
		float rate = 1.0f/timeToBound;
		Vector3 endAngle = new Vector3(0, 0, 360);
		
		Vector3 endAngle2 = new Vector3(0, 0, -360);
		
		Vector3 endAngle3 = new Vector3(0, 0, 360);
				
		float i = 0.0f;
		
		while (i < 1.0f) {
		    i += Time.deltaTime * rate;
		    settingCircle1.transform.eulerAngles = Vector3.Lerp(Vector3.zero, endAngle, i);
			settingCircle2.transform.eulerAngles = Vector3.Lerp(Vector3.zero, endAngle2, i);
			settingCircle3.transform.eulerAngles = Vector3.Lerp(Vector3.zero, endAngle3, i);
		    yield return 0;
		}
		movingLeader = false;
	}
	
	IEnumerator MoveCharacter()
	{
		float timeToBound = 0.4f;
		Vector3 startPos = character.transform.position;
		Vector3 endPos = new Vector3(character.transform.position.x, character.transform.position.y - 100, character.transform.position.z);
		
		float i = 0.0f;
		float rate = 1.0f/timeToBound;
		while (i < 1.0f) {
		    i += Time.deltaTime * rate;
		    character.transform.position = Vector3.Lerp(startPos, endPos, i);
		    yield return 0;
		}
	}
	
	private void ToggleMusic()
	{
		audioManager.ConFirm();
		int music = PlayerPrefs.GetInt("Music");
		if(music == 0)
		{
			// The sprite first shows the pressed state of the old setting, and FocusButton swaps
			// to the normal sprite of the new one after 0.25 s.
			StartCoroutine(FocusButton(musicSprite, "M-active-clicked", "M-deactive-normal"));
			PlayerPrefs.SetInt("Music", 1);
			audioSource.mute = true;
		}
		else
		{
			StartCoroutine(FocusButton(musicSprite, "M-deactive-clicked", "M-active-normal"));
			PlayerPrefs.SetInt("Music", 0);
			audioSource.mute = false;
		}
	}
	
	private void ToggleSound()
	{
		if(!isShowInfo)
		{
			audioManager.ConFirm();
			int sound = PlayerPrefs.GetInt("Sound");
			if(sound == 0)
			{
				StartCoroutine(FocusButton(soundSprite, "S-active-clicked", "S-deactive-normal"));
				// Only the stored flag and the sprite change here; no audio source is muted.
				PlayerPrefs.SetInt("Sound", 1);
			}
			else
			{
				StartCoroutine(FocusButton(soundSprite, "S-deactive-clicked", "S-active-normal"));
				PlayerPrefs.SetInt("Sound", 0);
			}
		}

	}
	
	private IEnumerator FocusButton(tk2dSprite button, string buttonPress, string buttonNormal)
	{
		button.SetSprite(buttonPress);
		yield return new WaitForSeconds(0.25f);
		button.SetSprite(buttonNormal);
	}
	
	private void ShowInfo()
	{
		if(!isShowInfo)
		{
			isShowInfo = true;
			audioManager.ConFirm();
			maskObj.SetActive(true);
			// With Info.speed at 200, Info moves the panel up 200 units per second until y exceeds
			// 2400, about 17 s from -959.8; a press in Update cancels it.
			inforObj.transform.localPosition = new Vector3(529.4f, -959.8f, 0);
			Info.speed = 200f;
		}
	}
}
