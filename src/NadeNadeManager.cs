/*
 * Handles press-and-hold on this object's BoxCollider. While it is pressed, it turns particle
 * emission on, switches the face to St_Face and plays SE_NadeNade. On release it undoes all three.
 * The collider is off in Awake and on from Start, and EndNade turns it off again.
 */
using UnityEngine;

public class NadeNadeManager : MonoBehaviour {
	[SerializeField]
	private Animation_FaceChange AmFc;
	
	[SerializeField]
	private string St_Face;
	
	void Awake() {
		GetComponent<BoxCollider>().enabled = false;
	}
	
	// Use this for initialization
	void Start () {
		GetComponent<BoxCollider>().enabled = true;
	}
	
	public void EndNade() {
		GetComponent<BoxCollider>().enabled = false;
		NadeMode(false);
	}
	
	private void OnPress(bool isPressed) {
		if (string.Empty != St_Face) {
			// A press while BtnActController.GameButtonFlg is false takes the release path.
			if (isPressed && BtnActController.GameButtonFlg) {
				NadeMode(true);
			} else {
				NadeMode(false);
			}
		}
	}
	
	private void NadeMode(bool m_ModeFlg) {
		if (m_ModeFlg) {
			Debug.Log ("NadeNadeManager isPressed=TRUE");
			ParticleInstans.Instance.ParticleMode();
			AmFc.SwitchFace_ChangeModeFALSE(St_Face);
			GC.C_AudioManager._Play("SE_NadeNade");
		} else {
			ParticleInstans.Instance.ParticleMode(false);
			AmFc.SwitchFace_ChangeModeTRUE();
			Debug.Log ("NadeNadeManager isPressed=FALSE");
			GC.C_AudioManager._Stop("SE_NadeNade");
		}
	}
}
