/*
 * Configures the SDK, then fades five pictures in one after another before loading Home; a single
 * touch on any frame skips straight to Home and stores FirstPlay as 1, which the timed path never
 * does.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour {
	
	public tk2dSprite pic1;
	public tk2dSprite pic2;
	public tk2dSprite pic3;
	public tk2dSprite pic4;
	public tk2dSprite pic5;

	// Use this for initialization
	void Start () {
		
		OnClanSDKHandler.Instance.ConfigureOCSDK();
		
		StartCoroutine(PlayIntro());
	}
	
	// Update is called once per frame
	void Update () {
		Touch[] touchIOS = Input.touches;
		// Exactly one touch counts, so two fingers at once do not skip.
		if(touchIOS.Length == 1)
		{
			Application.LoadLevel("Home");
			PlayerPrefs.SetInt("FirstPlay", 1);
		}

	}
	
	IEnumerator PlayIntro()
	{
        // Each fade runs 40 steps of 0.025 alpha with 0.05 s waits, reaching full opacity after
        // about 2 s; earlier pictures stay visible.
        pic1.renderer.enabled = true;
		float alpha = 0f;
		for(int i =0;i< 40;i++)
		{
			alpha += 0.025f;
			pic1.color = new Color(1, 1, 1, alpha);
			yield return new WaitForSeconds(0.05f);
		}
		
		alpha = 0f;
        pic2.renderer.enabled = true;
		for(int i =0;i< 40;i++)
		{
			alpha += 0.025f;
			pic2.color = new Color(1, 1, 1, alpha);
			yield return new WaitForSeconds(0.05f);
		}
		
		alpha = 0f;
        pic3.renderer.enabled = true;
		for(int i =0;i< 40;i++)
		{
			alpha += 0.025f;
			pic3.color = new Color(1, 1, 1, alpha);
			yield return new WaitForSeconds(0.05f);
		}
		
		alpha = 0f;
        pic4.renderer.enabled = true;
		for(int i =0;i< 40;i++)
		{
			alpha += 0.025f;
			pic4.color = new Color(1, 1, 1, alpha);
			yield return new WaitForSeconds(0.05f);
		}

		alpha = 0f;
        pic5.renderer.enabled = true;
		for(int i =0;i< 40;i++)
		{
			alpha += 0.025f;
			pic5.color = new Color(1, 1, 1, alpha);
			yield return new WaitForSeconds(0.05f);
		}
		
		alpha = 0f;
		// The five fades plus this hold give about 11 s before Home loads.
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("Home");
		
	}
}
