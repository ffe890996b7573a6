using UnityEngine;

/// <summary>
/// キャラクターのアニメーション管理（GameManagerが持つだけ）
/// </summary>
public class Animation_Manager : MonoBehaviour {
}
