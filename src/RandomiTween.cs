/*
 * Moves each listed object endlessly at random. Start records, per object, a box of ±MaxWide and
 * ±MaxHigh around its local position, then starts one iTween move per object. Each move picks a
 * random point in its box and a random speed, and its completion calls Play_iTween again with the
 * same index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RandomiTween : MonoBehaviour {
	[SerializeField]private float MinSpeed = 10f;		//移動量最低
	[SerializeField]private float MaxSpeed = 10f;		//移動量最大
	[SerializeField]private int MaxWide = 0;		//X移動量最大
	[SerializeField]private int MaxHigh = 0;		//Y移動量最大
	/// <summary>
	/// vMovePosX and vMovePosY stay index-aligned with InstObjs, and an object listed twice gets
	/// two entries.
	/// </summary>
	[SerializeField]private List<GameObject> InstObjs = new List<GameObject>();		//移動させたいオブジェクトを貼付け　※同オブジェクトを設定しても適応される仕様
	
	private List<Vector2> vMovePosX = new List<Vector2>();
	private List<Vector2> vMovePosY = new List<Vector2>();
	
	private Vector2 SetPos;
	private Vector3 vPos;
	
	[SerializeField]private iTween.EaseType EaseType = iTween.EaseType.linear;
	
	private Hashtable table = new Hashtable();
	
	void Start () {
		foreach (GameObject i in InstObjs) {
			Set_iTween(i);
		}
		for (int i = 0; i < InstObjs.Count; i++) {
			Play_iTween(i);
		}
	}
	
	void OnDestroy() {
		iTween.Stop();
		Delete_ListData ();
	}
	
	public void Set_iTween(GameObject obj) {
		SetPos = obj.transform.localPosition;
		// A start x of 100 with MaxWide 20 gives the range (80, 120).
		vMovePosX.Add(new Vector2((SetPos.x - MaxWide),(SetPos.x + MaxWide)));
		vMovePosY.Add(new Vector2((SetPos.y - MaxHigh),(SetPos.y + MaxHigh)));
		SetPos = Vector2.zero;
	}
	
	public void Delete_ListData() {
		for (int i = 0; i < InstObjs.Count; i++) {
			InstObjs[i] = null;
		}
		InstObjs.Clear();
		vMovePosX.Clear();
		vMovePosY.Clear();
	}
	
	private void Play_iTween(int Index) {
		if (null == table) {
			table = new Hashtable();
		}
		vPos = new Vector3(Random.Range(vMovePosX[Index].x,vMovePosX[Index].y),Random.Range(vMovePosY[Index].x,vMovePosY[Index].y),Random.Range(MinSpeed,MaxSpeed));

        table.Add("x", vPos.x);
        table.Add("y", vPos.y);
        table.Add("speed", vPos.z);
		
        table.Add("islocal", true);

		table.Add("easetype", EaseType);

		// iTween calls Play_iTween on this gameObject with Index, which chains the next move.
		table.Add("oncomplete", "Play_iTween");
		table.Add("oncompleteparams", Index);
		table.Add("oncompletetarget", gameObject);
		
		iTween.MoveTo(InstObjs[Index], table);

		// Dropping the table makes the next call build a fresh Hashtable, since Add throws on a
		// key already present.
		table = null;
	}
}
