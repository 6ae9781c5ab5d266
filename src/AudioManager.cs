using UnityEngine;

/// <summary>
/// The home menu's sound effects, played only while the stored Sound flag is on (0).
/// </summary>
public class AudioManager : MonoBehaviour {
	public AudioSource confirmSound;

	public void ConFirm () {
		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			confirmSound.Play();
		}
	}
}
