/*
 * Turns a CSV text asset into a rectangular string grid: lines split on '\n' with a trailing '\r'
 * trimmed, and cells split on every comma, with no handling of quotes.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MyLibrary_CSVLoad {
	public class MyCSVLoad {
		/// <summary>
		/// CSVを[行, 列]の文字列配列にする。空の行は飛ばし、足りない列は空文字
		/// </summary>
		/// <param name="HeaderFlg">true:1行目は見出しなので捨てる</param>
		public static string[,] CSVLoad(TextAsset CSV, bool HeaderFlg) {
			List<string[]> Rows = new List<string[]>();
			int MaxColumn = 0;

			foreach (string Line in CSV.text.Split('\n')) {
				string Row = Line.TrimEnd('\r');
				if (Row.Length == 0) continue;

				Rows.Add(Row.Split(','));
			}

			if (HeaderFlg && Rows.Count > 0) {
				Rows.RemoveAt(0);
			}

			foreach (string[] Row in Rows) {
				if (Row.Length > MaxColumn) MaxColumn = Row.Length;
			}

			// Width is the longest row's length: rows "a,b" and "c" give a 2 by 2 grid whose [1,1]
			// is empty; no rows give a 0 by 0 grid.
			string[,] ReturnText = new string[Rows.Count, MaxColumn];
			for (int num1 = 0; num1 < Rows.Count; num1++) {
				for (int num2 = 0; num2 < MaxColumn; num2++) {
					ReturnText[num1, num2] = num2 < Rows[num1].Length ? Rows[num1][num2] : string.Empty;
				}
			}

			return ReturnText;
		}
	}
}
