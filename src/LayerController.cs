using UnityEngine;

/// <summary>
/// Whenever the current layer passes y 437, takes the next one from the pool and places it below
/// the view.
/// </summary>
public class LayerController : MonoBehaviour {
	private GameObject activeLayer;
	public GameObject startLayer;
	public static bool spawnObj;
	
	// Use this for initialization
	void Start () {
		activeLayer = startLayer;
		spawnObj = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!spawnObj)
		{
			if(activeLayer.transform.localPosition.y > 437)
			{
				activeLayer = BasePool.poolCurrent.GetLayer();
				// This sets a world position, while the check above reads a local one.
				activeLayer.transform.position = new Vector3(0, -1670.5f, 0);
			}
		}
	}
}
