/*
 * Shows the run's score and the stored best from CryptoPlayerPrefs, posts the score, then saves it
 * as best only when strictly higher, so the label shows the previous best.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public tk2dTextMesh scoreText;
	public tk2dTextMesh hightScoreText;

	// Use this for initialization
	void Start () {
		Debug.Log("Game over");
		scoreText.text = GameController.score.ToString();
		scoreText.Commit();
		int hightScore = CryptoPlayerPrefs.GetInt("score");
		hightScoreText.text = hightScore.ToString();
		hightScoreText.Commit();
		OnClanSDKHandler.Instance.PostScore(GameController.score);
		if(GameController.score > hightScore)
		{
			CryptoPlayerPrefs.SetInt("score", GameController.score);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
