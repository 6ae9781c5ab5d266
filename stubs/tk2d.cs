// Stand-in for 2D Toolkit (tk2d): a sprite, a text mesh and an animator that keep their state and
// draw nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public string spriteName;
	public Color color;
	public void SetSprite (string name) { spriteName = name; }
}

public class tk2dTextMesh : MonoBehaviour {
	public string text;
	public void Commit () { }
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public string clip;
	public void Play (string name) { clip = name; }
}
