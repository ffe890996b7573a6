/*
 * Saves a screenshot under a fixed relative path and shows that path on a UILabel. The GUI style
 * and rectangle back the path readout in ViewText, and they are placed just below
 * Debug_GyroManager's box.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScreenShot_Manager : MonoBehaviour {
	public UILabel uil;
	
	/// <summary>
	/// 最大スケール 2048 , 1024
	/// </summary>
	private float maxScale = 2048f;
	
	private GUIStyle guiStyle;
	private Rect rectView;
	
	private string path = string.Empty;
	
	//Debug用
	private string[] Debug_Text = new string[3];
	private string Debug_ViewText = string.Empty;

	void Start() {
		GUI_ViewSeting();
	}
	
	public void Shoot_ScreenShot() {
		path = "../../../../DCIM/";
		
		path += "Test_image.png";
		
		uil.text = "path" + path;
		
		float imageScale = Mathf.Max(Screen.width, Screen.height);

		//端数を丸める
		int resScale = Mathf.RoundToInt(maxScale / imageScale);
		
		//CaptureScreenshot();の第二引数での最大値は3. /第二引数が大きくなると画像サイズが拡大される。（デフォルト1）
		Application.CaptureScreenshot(path, resScale);
	}
	
	private void OnGUI() {
	}
	
	private void GUI_ViewSeting() {
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0, 0, Color.black);
		texture.Apply();
		guiStyle = new GUIStyle();
		guiStyle.fontSize = 20;
		guiStyle.normal.textColor = Color.red;
		guiStyle.normal.background = texture;
		rectView = new Rect(10, 105, 600, 50);
	}
	
	private void ViewText() {
		string Text = "path = " + path;
		
		GUI.Label( rectView, Text, guiStyle) ;
	}
}
