/*
 * On Awake, stores itself in GameData's _spriteLoadMN field.
 */
using UnityEngine;

// Sprite loading.
public class SpriteLoadMN : MonoBehaviour
{
	void Awake()
	{
		GameData.Instance._spriteLoadMN = this;
	}
}
