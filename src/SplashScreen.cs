using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {
	public SpriteRenderer Background;
	// Use this for initialization
	void Start () {
		StartCoroutine(FadeIn());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Waits 1 s, then lowers alpha by 0.05 every 0.05 s. It reaches 0 after 20 steps, about 1 s.
	/// </summary>
	private IEnumerator FadeIn()
	{
		yield return new WaitForSeconds(1f);
		
		float alpha = 1f;
		for(int i =0;i < 20;i ++)
		{
			alpha -= 0.05f;
			Background.color = new Color(1, 1, 1, alpha);
			yield return new WaitForSeconds(0.05f);
		}
		
		Application.LoadLevel("Intro");
	}
}
