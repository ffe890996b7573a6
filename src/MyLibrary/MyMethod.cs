/*
 * Holds shared helpers for prefab instantiation from Resources, an alpha fade and rounding. Both
 * path-based overloads lead into the GameObject overload, which parents the copy before setting
 * scale and position, so those values stay local to the new parent as given.
 */
using UnityEngine;

namespace MyLibrary {
	/// <summary>
	/// 共通処理：プレハブの生成、アルファのTween、数値の丸め
	/// </summary>
	public static class MyMethod {
		/// <summary>
		/// Resourcesのプレハブを生成して親の下に置く
		/// </summary>
		public static void _ObjectInstanceStart(string path, Transform parent, Vector3 scale, Vector3 localPos) {
			_ObjectInstanceStartRetrun(Resources.Load(path) as GameObject, parent, scale, localPos);
		}

		/// <summary>
		/// Resourcesのプレハブを親の原点に生成して返す
		/// </summary>
		public static GameObject _ObjectInstanceStartRetrun(string path, Transform parent) {
			return _ObjectInstanceStartRetrun(Resources.Load(path) as GameObject, parent, Vector3.one, Vector3.zero);
		}

		/// <summary>
		/// プレハブを生成し、親、スケール、ローカル位置を設定して返す
		/// </summary>
		public static GameObject _ObjectInstanceStartRetrun(GameObject prefab, Transform parent, Vector3 scale, Vector3 localPos) {
			GameObject obj = Object.Instantiate(prefab) as GameObject;
			obj.transform.parent = parent;
			obj.transform.localScale = scale;
			obj.transform.localPosition = localPos;
			return obj;
		}

		/// <summary>
		/// アルファをfromからtoへduration秒で変え、終わったらEndAnimeTarget.EndEventを呼ぶ
		/// </summary>
		public static void _setTweenAlpha(ref GameObject obj, float duration, float from, float to) {
			// Begin starts the fade from the widget's current alpha, so the from assignment after
			// it is what makes the fade start at the given value.
			TweenAlpha tween = TweenAlpha.Begin(obj, duration, to);
			tween.from = from;
			tween.eventReceiver = obj;
			tween.callWhenFinished = "EndEvent";
		}

		/// <summary>
		/// 四捨五入：digits桁に丸める。0.5は0から遠い方へ、例えば-0.125は-0.13
		/// </summary>
		public static float ToHalfAdjust(float value, int digits) {
			// Midpoints go away from zero: ToHalfAdjust(2.5f, 0) gives 3, where the default
			// banker's rounding would give 2.
			return (float)System.Math.Round(value, digits, System.MidpointRounding.AwayFromZero);
		}
	}
}
