/*
 * At Start, replaces this UISprite's material texture with a Gaussian blur of it at sigma 1.
 */
using UnityEngine;

public class TextureFilter_Test : MonoBehaviour {

	void Start () {
		Texture2D baseTex = (Texture2D)transform.GetComponent<UISprite>().material.mainTexture;
		Texture2D blurTex = TextureFilter.Instance.Change_Gaussian(baseTex, 1f);
		transform.GetComponent<UISprite>().material.mainTexture = blurTex;
	}
}
