using UnityEngine;

/// <summary>
/// Scrolls the layer up at the shared base speed while a game runs, and disables it once past y
/// 2000.
/// </summary>
public class Layer1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(GameController.startGame && !GameController.gameOver)
		{
			float distance = GameController.baseVelocity * Time.deltaTime;
				transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + distance, transform.localPosition.z);
			
			if(transform.localPosition.y > 2000)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
