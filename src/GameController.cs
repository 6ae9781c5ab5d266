using UnityEngine;

/// <summary>
/// Holds one run's state: the score in whole seconds, the bases left and the layers' speed. The run
/// ends in GameOver once no base is left.
/// </summary>
public class GameController : MonoBehaviour {
	public static int score;
	public static bool startGame;
	public static bool gameOver;
	public static float baseVelocity;
	public static int totalBase;

	private float runTime;

	// Use this for initialization
	void Start () {
		score = 0;
		totalBase = 3;
		baseVelocity = 200f;
		gameOver = false;
		startGame = true;
	}

	// Update is called once per frame
	void Update () {
		if(startGame && !gameOver)
		{
			runTime += Time.deltaTime;
			score = (int)runTime;
			if(totalBase <= 0)
			{
				gameOver = true;
				Application.LoadLevel("GameOver");
			}
		}
	}
}
