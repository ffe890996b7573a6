/*
 * Holds shared zoom-depth constants and the static counter _intDoorKeyNum, which starts at 0.
 */
using UnityEngine;

namespace MyLibrary {
	public class MyDataType : MonoBehaviour {
		public const int STAGE_OBJ_ZOOM_DEPTH = 50;
		public const int ITEM_ICON_ZOOM_DEPTH = 100;
		
		public static int _intDoorKeyNum = 0;
	}
}
