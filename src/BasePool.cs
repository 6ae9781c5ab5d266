using UnityEngine;

/// <summary>
/// The level's layers. Hands out the first one that is not active; Layer1 turns a layer off past y
/// 2000, which gives it back.
/// </summary>
public class BasePool : MonoBehaviour {
	public static BasePool poolCurrent;
	public GameObject[] layers;

	// Use this for initialization
	void Start () {
		poolCurrent = this;
	}

	public GameObject GetLayer () {
		foreach(GameObject layer in layers)
		{
			if(!layer.activeSelf)
			{
				layer.SetActive(true);
				return layer;
			}
		}
		return null;
	}
}
