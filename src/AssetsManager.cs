/*
 * Instantiates a Resources prefab, renames the copy and returns its component of type T, or null
 * when the copy has none.
 */
using UnityEngine;

namespace AssetsManager {
	/// <summary>
	/// Resourcesからのアセット読み込み
	/// </summary>
	public class LoatAssets {
		/// <summary>
		/// プレハブを生成して名前を付け、そのコンポーネントTを返す
		/// </summary>
		public static T _ReturnClassType<T>(string prefabPath, string objectName) where T : Component {
			GameObject obj = Object.Instantiate(Resources.Load(prefabPath)) as GameObject;
			obj.name = objectName;
			return obj.GetComponent<T>();
		}
	}
}
