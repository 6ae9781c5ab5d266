using UnityEngine;

public class Info : MonoBehaviour {


	/// <summary>
	/// Static, so Home can start and stop the scroll without holding a reference.
	/// </summary>
	public static float speed;
	// Use this for initialization
	void Start () {
		speed = 0f;
	}
	
	// Update is called once per frame
	void Update () {
		float distance = speed * Time.deltaTime;
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + distance, transform.localPosition.z);
		// Stops scrolling once the panel passes y 2400.
		if(transform.localPosition.y > 2400)
		{
			speed = 0;
		}
	}
}
