/*
 * Shows a gyro readout as an on-screen label, in edit mode too. Update refreshes three text lines
 * each frame from the raw gravity, the unbiased rotation rate and the clamped vector from
 * GyroManager.Instance. OnGUI draws them in a black box only while Debug_ViewFlg is set. The style
 * and rectangle are built in Start or Reset and must exist before ViewText runs.
 */
using MyLibrary;
using UnityEngine;

[ExecuteInEditMode]
public class Debug_GyroManager : MonoBehaviour {
	/// <summary>
	/// ログ表示フラグ
	/// </summary>
	[SerializeField]private bool Debug_ViewFlg = false;
	
	private GUIStyle guiStyle;
	//Debug用
	private string[] Debug_Text = new string[3];
	private Rect rectView;
	
	private string Debug_ViewText = string.Empty;
	
	/// <summary>
	/// Reset runs when the component is added or reset in the editor, so the style is ready there
	/// without entering play mode.
	/// </summary>
	void Reset() {
		GUI_ViewSeting();
		ViewText();
	}

	// Use this for initialization
	void Start () {
		GUI_ViewSeting();
	}
	
	void Update () {
		Debug_Text[0] = "gravity:" + ReturnFloat(Input.gyro.gravity);
		Debug_Text[1] = "rotationRateUnbiased:" + ReturnFloat(Input.gyro.rotationRateUnbiased);
		Debug_Text[2] = "vec3_Gyro:" + ReturnFloat(GyroManager.Instance.vec3_Gyro);
	}
	
	private void OnGUI() {
		if (Debug_ViewFlg) {
			ViewText();
		}
	}
	
	/// <summary>
	/// A 1x1 black texture serves as the label background, and the box is 400x100 at (10,5).
	/// </summary>
	private void GUI_ViewSeting() {
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0, 0, Color.black);
		texture.Apply();
		guiStyle = new GUIStyle();
		guiStyle.fontSize = 20;
		guiStyle.normal.textColor = Color.green;
		guiStyle.normal.background = texture;
		rectView = new Rect(10, 5, 400, 100);
	}
	
	private void ViewText() {
		string Text = "【Gyro_Debug】 \n"
						+ Debug_Text[0] + "\n"
						+ Debug_Text[1] + "\n"
						+ Debug_Text[2];
		
		GUI.Label( rectView, Text, guiStyle) ;
	}
	
	/// <summary>
	/// Each component goes through MyMethod.ToHalfAdjust with 2 and then the "0.00" format, so 0.5
	/// prints as 0.50.
	/// </summary>
	private string ReturnFloat(Vector3 Vect) {
		string[] Post = new string[3];
		
		Post[0] = "( X:" + MyMethod.ToHalfAdjust(Vect.x, 2).ToString("0.00");
		Post[1] = " Y: " + MyMethod.ToHalfAdjust(Vect.y, 2).ToString("0.00");
		Post[2] = " Z: " + MyMethod.ToHalfAdjust(Vect.z, 2).ToString("0.00") + " )";
		
		return Post[0] + Post[1] +Post[2];
	}
	
	private string ReturnFloat(Quaternion Qa) {
		string[] Post = new string[4];
		
		Post[0] = "( X:" + MyMethod.ToHalfAdjust(Qa.x, 2).ToString("0.00");
		Post[1] = " Y: " + MyMethod.ToHalfAdjust(Qa.y, 2).ToString("0.00");
		Post[2] = " Z: " + MyMethod.ToHalfAdjust(Qa.z, 2).ToString("0.00");
		Post[3] = " W: " + MyMethod.ToHalfAdjust(Qa.w, 2).ToString("0.00") + " )";
		
		return Post[0] + Post[1] + Post[2] + Post[3];
	}
}
