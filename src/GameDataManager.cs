/*
 * Keeps each named save slot as a character string, '0' and '1' by default, stored in PlayerPrefs
 * under the slot's name. On the first Awake it writes the initial value for any slot missing from
 * PlayerPrefs, then reads all slots into memory. Later reads come from memory, and each write
 * changes one character and saves to PlayerPrefs at once. It also holds the result number,
 * percentage and scene-move flag, and can reset every slot or fill it to its maximum.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour
{
    [SerializeField]
    public ClassGameData[] C_GameData = new ClassGameData[2];

    private int MAX_PrsDATA;        //保存用データ数

    /// <summary>
    /// 修了する時に評価文おのため文字列数隠す
    /// </summary>
    public const int MaxResults = 6;

    public int _ResultsNo { get; set; }

    public float _Percentage { get; set; }

    public bool _SceneMoveFlg { get; set; }

    [System.Serializable]
    public class ClassGameData
    {

        public string PrsDataName;                                      //保存用データ名前

        [HideInInspector]
        public string PrsData;                                          //保存用データ

        [SerializeField]
        private string PrsDataInit = "000000000";                       //保存用データ初期値

        [SerializeField]
        private string PrsDataMAX = "111111111";                       //保存用データ最大値

        /// <summary>
        /// データ初期化関数
        /// </summary>
        public void InitData()
        {
            PrsData = PrsDataInit;
        }

        public void MaxData()
        {
            PrsData = PrsDataMAX;
        }

    }

    private static GameDataManager myInstance;
    /// <summary>
    /// Returns the instance recorded by the first Awake, or null before any Awake has run; later
    /// copies never replace it.
    /// </summary>
    public static GameDataManager Instance
    {
        get
        {
            return myInstance;
        }
    }

    void Awake()
    {
        if (null == myInstance)
        {
            myInstance = this;
            // The slot count is taken from the inspector array here, and every lookup loops over
            // only this many entries.
            MAX_PrsDATA = C_GameData.Length;
            LOADGameDate();
        }
    }

    /// <summary>
    /// PlayerPrefにデータ保存していない場合、初期値にしてデータを保存します
    /// </summary>
    private void LOADGameDate()
    {
        // Missing keys get their initial value and are saved before the read below, so every slot
        // is read back from PlayerPrefs.
        for (int num = 0; num < MAX_PrsDATA; num++)
        {
            if (false == PlayerPrefs.HasKey(C_GameData[num].PrsDataName))
            {
                C_GameData[num].InitData();                                     //保存用データがない場合、初期データ生成
                SetPrsDate(C_GameData[num].PrsDataName, C_GameData[num].PrsData);
            }
        }

        GetPrsDate();                       //画像データ取得
    }


    /// <summary>
    /// 文字列配列でデータ保存孔の文字を¨1¨に変えてデータ保存
    /// </summary>
    /// <param name="Index"></param>
    public void _SAVEGameDate(string prsName, int Index, char Data = '1')
    {
        for (int num = 0; num < MAX_PrsDATA; num++)
        {
            if (prsName == C_GameData[num].PrsDataName)
            {
                string StrGameData = C_GameData[num].PrsData;
                C_GameData[num].PrsData = StrGameData.Substring(0, Index) + Data + StrGameData.Substring((Index + 1));
                SetPrsDate(C_GameData[num].PrsDataName, C_GameData[num].PrsData);
                return;
            }
        }

        Debug.Log("Don't_SAVE-DATA");
    }

    /// <summary>
    /// PlayerPref保存
    /// </summary>
    private void SetPrsDate(string prsName, string prsData)
    {
        PlayerPrefs.SetString(prsName, prsData);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// PlayerPref取得してGameDataManagerに保存
    /// </summary>
    private void GetPrsDate()
    {
        for (int num = 0; num < MAX_PrsDATA; num++)
        {
            C_GameData[num].PrsData = PlayerPrefs.GetString(C_GameData[num].PrsDataName);
        }
    }

    /// <summary>
    /// GameDataManagerに記録したデータのString取得
    /// </summary>
    /// <returns></returns>
    public string _ReturnGameData(string prsName)
    {
        for (int num = 0; num < MAX_PrsDATA; num++)
        {
            if (prsName == C_GameData[num].PrsDataName)
            {
                return C_GameData[num].PrsData;
            }
        }

        return string.Empty;
    }


    /// <summary>
    /// GameDataManagerに記録したデータのChar取得
    /// </summary>
    /// <returns></returns>
    public char _ReturnGameOnlyData(string prsName, int Index)
    {
        for (int num = 0; num < MAX_PrsDATA; num++)
        {
            if (prsName == C_GameData[num].PrsDataName)
            {
                return C_GameData[num].PrsData[Index];
            }
        }

        return ' ';
    }

    /// <summary>
    /// DeleteAll clears every PlayerPrefs key, not only these slots. Initial values are then
    /// written again, so memory and storage match.
    /// </summary>
    public void deleteAllPlayerPrefs()
    {
        Debug.Log("deleteAllPlayerPrefs");

        PlayerPrefs.DeleteAll();

        for (int num = 0; num < MAX_PrsDATA; num++)
        {
            C_GameData[num].InitData();
            SetPrsDate(C_GameData[num].PrsDataName, C_GameData[num].PrsData);
        }

        BtnActController.AppButtonFlg = true;
    }

    /// <summary>
    /// Sets every slot to its maximum value, saves each one, and reloads the top scene.
    /// </summary>
    public void setAllPlayerPrefs()
    {
        Debug.Log("setAllPlayerPrefs");

        for (int num = 0; num < MAX_PrsDATA; num++)
        {
            C_GameData[num].MaxData();
            SetPrsDate(C_GameData[num].PrsDataName, C_GameData[num].PrsData);
        }

        BtnActController.AppButtonFlg = true;

        Application.LoadLevel("SceneTop");
    }
}
