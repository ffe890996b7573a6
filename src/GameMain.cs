using UnityEngine;

public class GameMain : MonoBehaviour {
	/// <summary>
	/// ゲーム本編の進行フラグ。ガイドが閉じるとtrue
	/// </summary>
	public static bool GameMainFlg;
}
