using UnityEngine;

public class Top : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Each hit from an object tagged "Base" lowers the shared base count by one.
	/// </summary>
	void OnCollisionEnter(Collision obj)
	{
		Debug.Log("hit top");
		if(obj.gameObject.tag == "Base")
		{
			GameController.totalBase -= 1;
			Debug.Log("hit top");
		}
	}
}
