/*
 * Swaps the sprite of the required UISprite: Awake records its starting sprite name, one method
 * sets any given name and the other restores the recorded one.
 */
using UnityEngine;

/// <summary>
/// キャラクターの表情切り替え
/// ChangeModeTRUE:自分の表情に戻す, ChangeModeFALSE:指定の表情にする
/// </summary>
[RequireComponent(typeof(UISprite))]
public class Animation_FaceChange : MonoBehaviour {
	private UISprite FaceSprite;
	private string DefaultFace;

	void Awake() {
		FaceSprite = GetComponent<UISprite>();
		DefaultFace = FaceSprite.spriteName;
	}

	public void SwitchFace_ChangeModeFALSE(string Face) {
		FaceSprite.spriteName = Face;
	}

	public void SwitchFace_ChangeModeTRUE() {
		FaceSprite.spriteName = DefaultFace;
	}
}
