/*
 * Parses the question and result CSV assets once per run, guarded by GameManager.CSVLoadFlg, and
 * stores them in GameManager's static fields. The question table is regrouped into blocks of
 * TextLineCount rows.
 */
using UnityEngine;
using MyLibrary_CSVLoad;

public class CSVReader : MonoBehaviour
{
    [SerializeField] private TextAsset CSV_Question;
    [SerializeField] private TextAsset CSV_Results;

    public void Awake()
    {
        if (!GameManager.CSVLoadFlg)
        {
            CSVLoad();

            Debug.Log(GetType().FullName + ": Load Text");
        }
        else
        {
            Debug.Log(GetType().FullName + ": Text Already loaded");
        }
    }

    private const int TextLineCount = 5;

    /// <summary>
    /// テキストロード
    /// </summary>
    private void CSVLoad()
    {
        string[,] LoadTextFormatArray = MyCSVLoad.CSVLoad(CSV_Question, false);
        string[,] LoadResults = MyCSVLoad.CSVLoad(CSV_Results, false);

        GameManager.LoadText = QuestionTextSet(LoadTextFormatArray);          //文章テキスト
        GameManager.LoadResultsText = LoadResults;                            //評価文お

        GameManager.CSVLoadFlg = true;
    }

    /// <summary>
    /// Regroups rows into [group, line, column], keeping the first two columns of each row. Rows
    /// past the last whole group are dropped: 12 rows give 12 / 5 = 2 groups, and rows 10 and 11
    /// are ignored.
    /// </summary>
    private string[,,] QuestionTextSet(string[,] TextS)
    {
        string[,,] returnTextS = new string[(TextS.GetLength(0) / TextLineCount), TextLineCount, 2];
        int lineNo = 0;

        for (int num1 = 0; num1 < returnTextS.GetLength(0); num1++)
        {
            for (int num2 = 0; num2 < returnTextS.GetLength(1); num2++)
            {
                for (int num3 = 0; num3 < 2; num3++)
                    returnTextS[num1, num2, num3] = TextS[lineNo, num3];

                lineNo++;
            }
        }

        return returnTextS;
    }
}
