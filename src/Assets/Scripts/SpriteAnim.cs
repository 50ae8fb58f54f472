using UnityEngine;

// Sprite-sheet animator: a texture cut into rows of frames, drawn on the _anim child's UI2DSprite.
public class SpriteAnim : MonoBehaviour
{
	public Texture _texture;		// the sheet
	public GameObject _anim;		// child carrying the UI2DSprite

	// Applies _texture as the sheet.
	public void InitTexture()
	{
	}

	// Plays row state (e.g. 1 idle, 2 happy, 3 sad, 4 walk, 6 blank).
	public void InitAnimation(int state)
	{
	}
}
