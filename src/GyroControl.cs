/*
 * Moves and tilts a Transform from the device's tilt. Awake stores the starting local position and
 * rotation. Start reads the ranges from GyroManager.Instance.C_GyroSetting[GyroSettingClassIndex]
 * and turns each range into a scale per unit of tilt. Update adds tilt times scale to the stored
 * defaults while GyroManager.Instance.GyroUpdateFlg is true. When that flag goes false, the stored
 * pose is put back once.
 */
using UnityEngine;

public class GyroControl : MonoBehaviour {
	public Transform Tf;
	public int GyroSettingClassIndex = 0;
	
	private bool MovePostionFlg 	= false;
	private Vector3 DefaultLoPostion;
	
	private int MAX_PostionX = 0;
	private int MAX_PostionXR = 0;
	private float GravityTilts_PosX = 0f;
	
	private int MAX_PostionY = 0;
	private int MAX_PostionYR = 0;
	private float GravityTilts_PosY = 0f;
	
	private bool MoveRotationFlg 	= false;
	private Vector3 DefaultLoRotation;
	
	private int MAX_RotationX = 0;
	private int MAX_RotationXR = 0;
	private float GravityTilts_RotX = 0f;
	
	private int MAX_RotationY = 0;
	private int MAX_RotationYR = 0;
	private float GravityTilts_RotY = 0f;
	
	private bool ResetFlg = false;
	
	private Vector3 vec3_Gyro	= Vector3.zero;
	private Vector3 Tf_PositionVec3 = Vector3.zero;
	private Vector3 Tf_RotationVec3 = Vector3.zero;
	
	void Reset() {
		Tf = transform;
	}

	// Awake
	void Awake() {
		if (null == Tf) {
			Tf = transform;
		}
		DefaultLoPostion = Tf.localPosition;
		DefaultLoRotation = Tf.localRotation.eulerAngles;
	}

	// Use this for initialization
	void Start () {
		// With no gyroscope the component disables itself, so Update never moves the transform.
		if (false == GyroManager.Instance.GyroSystemSupportFlg) {
			transform.GetComponent<GyroControl>().enabled = false;
			return;
		}
		
		Setting_GyroSettingClass( GyroSettingClassIndex );

		if (true == MovePostionFlg) {
			MAX_PostionXR = -MAX_PostionX;
			MAX_PostionYR = -MAX_PostionY;
			// The scale maps full tilt onto the full range. RangePosX 30 with GyroMAXTilts_X 0.3
			// gives 100, so a tilt of 0.15 shifts x by 15.
			GravityTilts_PosX = MAX_PostionX / GyroManager.Instance.GyroMAXTilts_X;
			GravityTilts_PosY = MAX_PostionY / GyroManager.Instance.GyroMAXTilts_Y;
		}
		
		if (true == MoveRotationFlg) {
			MAX_RotationXR = -MAX_RotationX;
			MAX_RotationYR = -MAX_RotationY;
			// The axes cross here: rotation about X follows tilt y and is scaled by
			// GyroMAXTilts_Y, and rotation about Y follows tilt x. RangeRotaX 10 over 0.5 gives 20
			// degrees per unit of tilt.
			GravityTilts_RotX = MAX_RotationX / GyroManager.Instance.GyroMAXTilts_Y;
			GravityTilts_RotY = MAX_RotationY / GyroManager.Instance.GyroMAXTilts_X;
		}
	}
	
	/// <summary>
	/// GyroSetting用関数。SETしたデータを元にして、有効か判断
	/// </summary>
	/// <param name="Index">Index.</param>
	private void Setting_GyroSettingClass(int Index) {
		// Index must be within C_GyroSetting, or the array access throws.
		MAX_PostionX = GyroManager.Instance.C_GyroSetting[Index].RangePosX;
		MAX_PostionY = GyroManager.Instance.C_GyroSetting[Index].RangePosY;
		// Movement is on when either axis has a range.
		MovePostionFlg = (MAX_PostionX != 0 || MAX_PostionY != 0) ? true : false;
		
		MAX_RotationX = GyroManager.Instance.C_GyroSetting[Index].RangeRotaX;
		MAX_RotationY = GyroManager.Instance.C_GyroSetting[Index].RangeRotaY;
		MoveRotationFlg = (MAX_RotationX != 0 || MAX_RotationY != 0) ? true : false;
	}

	// Update is called once per frame
	void Update () {
		if( true == GyroManager.Instance.GyroUpdateFlg ) {
			// Marks that the pose has moved, so the else branch restores it only once after
			// updates stop.
			ResetFlg = true;	//初期位置に移動
			vec3_Gyro = GyroManager.Instance.vec3_Gyro;
			
			if (true == MovePostionFlg) {
				// z keeps its default, and only x and y follow the tilt.
				Tf.localPosition = new Vector3((DefaultLoPostion.x + vec3_Gyro.x * GravityTilts_PosX),
					(DefaultLoPostion.y + vec3_Gyro.y * GravityTilts_PosY), DefaultLoPostion.z);
			}
			
			if (true == MoveRotationFlg) {
				Tf.localRotation = Quaternion.Euler(new Vector3((DefaultLoRotation.x + vec3_Gyro.y * GravityTilts_RotX ),
					(DefaultLoRotation.y + vec3_Gyro.x * GravityTilts_RotY), DefaultLoRotation.z));
			}
			
		} else {
			if (ResetFlg) {
				ResetFlg = false;
				
				Tf.localPosition = DefaultLoPostion;
				Tf.localRotation = Quaternion.Euler(DefaultLoRotation);
			}
			
		}
	}
}
