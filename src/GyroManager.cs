/*
 * Persistent singleton that owns the gyroscope. Awake keeps the first instance across scene loads,
 * destroys later ones, records gyroscope support and enables the sensor. vec3_Gyro turns the
 * current gravity reading into an offset tilt clamped to ±GyroMAXTilts_X and ±GyroMAXTilts_Y,
 * which GyroControl and Debug_GyroManager read.
 */
using UnityEngine;

public class GyroManager : MonoBehaviour {
	/******インスタンス設定*****/
	// Singleton pattern
	private static GyroManager myInstance;
	public static GyroManager Instance {
		get {
			if(myInstance == null) {
				// With no instance registered yet, it asks
				// AssetsManager.LoatAssets._ReturnClassType with these two names.
				myInstance = AssetsManager.LoatAssets._ReturnClassType<GyroManager>("GyroManager", "_GyroSystem");
			}
			return myInstance;
		}
	}
	
	[HideInInspector]
	public bool 	GyroSystemSupportFlg = false;
	
	[HideInInspector]
	public bool GyroUpdateFlg = true;
	
	private float DifferenceX = 0f;
	private float DifferenceY = -0.7f;
	
	public float GyroMAXTilts_X = 0.3f;
	public float GyroMAXTilts_Y = 0.5f;
	
	private float GyroMAXTilts_XR = 0f;
	private float GyroMAXTilts_YR = 0f;
	
	private Vector3 mvec3_Gyro	= Vector3.zero;
	
	[SerializeField]
	public GyroSettingClass[]		C_GyroSetting;
	
	[System.Serializable]
	public class GyroSettingClass {
		public int RangePosX;
		public int RangePosY;
		public int RangeRotaX;
		public int RangeRotaY;
	}
	
	public Vector3 vec3_Gyro {
		get{ 
			//現在の値を拾ってくる
			mvec3_Gyro = Input.gyro.gravity;
			// Subtracts the rest offsets, negates and zeroes z. Gravity (0.1, -0.9) gives (-0.1,
			// 0.2), which is inside both limits.
			mvec3_Gyro = new Vector3(-(mvec3_Gyro.x - DifferenceX), -(mvec3_Gyro.y - DifferenceY), 0);
			
			//左右の端
			if(mvec3_Gyro.x < GyroMAXTilts_XR) 
			{
				mvec3_Gyro = new Vector3(GyroMAXTilts_XR, mvec3_Gyro.y, 0);
			} else if(mvec3_Gyro.x > GyroMAXTilts_X) {
				mvec3_Gyro = new Vector3(GyroMAXTilts_X, mvec3_Gyro.y, 0);
			}
			
			//上下の端
			if(mvec3_Gyro.y < GyroMAXTilts_YR) 
			{
				mvec3_Gyro = new Vector3(mvec3_Gyro.x, GyroMAXTilts_YR, 0);
			} else if(mvec3_Gyro.y > GyroMAXTilts_Y) {
				mvec3_Gyro = new Vector3(mvec3_Gyro.x, GyroMAXTilts_Y, 0);
			}
			
			return mvec3_Gyro;
		}
		set { mvec3_Gyro = value; }
	}

	void Reset() {
	}
	
	// Use this for initialization
	void Awake () {
		if(myInstance == null) {
			myInstance = this;
			DontDestroyOnLoad (gameObject);
			// The negative limits are set only here, so reads made before Awake clamp the lower
			// bound at 0.
			GyroMAXTilts_XR = -GyroMAXTilts_X;
			GyroMAXTilts_YR = -GyroMAXTilts_Y;
			
			GyroSystemSupportFlg = SystemInfo.supportsGyroscope;
			if (true == GyroSystemSupportFlg) {
				Input.gyro.enabled = true;
			} else {
				Debug.Log ("Don't GyroSystem");
			}
		} else {
			Destroy(gameObject);
		}
	}
}
