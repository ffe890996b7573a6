/*
 * Drives a recommended-apps panel. Awake writes each entry's InfoText, prefixed with ▼, to its
 * label, and the two call methods open the developer web page or an app's Play Store page.
 */
using UnityEngine;

public class OsusumeAppManager : MonoBehaviour {
	public string WebViewURL_Android;
	public string WebViewURL_iOS;
	
	[SerializeField]private Class_AppData[] C_AppData;
	
	void Awake() {
		SetInfoData();
	}
	
	private void SetInfoData() {
		foreach (Class_AppData i in C_AppData) {
			i.uil_Info.text = "▼" + i.InfoText;
		}
	}
	
	public void call_OsusumeWebView() {
        BtnActController.ButtonPushFlag();
		// A NullReferenceException from DevConnector is logged instead of propagating.
		try {
			DevConnector.Instance.OpenURL_DevWeb();	
		}
			catch (System.NullReferenceException e) {
				Debug.Log ("ERROR NullReferenceException >> " + e);
			}
	}
	
	private void Call_OsusumeAppBanner(int m_Index) {
		// m_Index is 1-based, so 1 reads C_AppData[0].
		int Index = m_Index - 1;
		string WebUrl = string.Empty;
        BtnActController.ButtonPushFlag();
		
		WebUrl = "https://play.google.com/store/apps/details?id=" + C_AppData[Index].Android_PackageName;
		// The URL opens only when a package name is set, and otherwise a log line is written.
		if (string.Empty != C_AppData[Index].Android_PackageName) {
			Application.OpenURL(WebUrl);
		} else {
			Debug.Log ("CallApp Don't URL");
		}
	}
	
	[System.Serializable]
	private class Class_AppData {
		//I_Label
		public UILabel uil_Info;
		public string LoadText = "Banner_01";
		public string InfoText = string.Empty;
		public string Android_PackageName = string.Empty;
		public string iOS_ID = string.Empty;
	}
}
