using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Splits on every comma with no quote handling.
/// </summary>
public class CSVReader : MonoBehaviour
{
	/// <summary>
	/// CSVファイルから情報を読み込む
	/// </summary>
	public List<string[]> csvDatas = new List<string[]>();

	/// <summary>
	/// CSVファイル指定読み込み
	/// </summary>
	/// <param name="FileName">File name.</param>
	public void CSVRead(string FileName)
	{
		// Earlier rows are dropped, so only the last file read is kept.
		csvDatas.Clear();

		//CSVファイルのファイルパスを指定
		StringReader reader = new StringReader((Resources.Load(FileName) as TextAsset).text);

		// ストリームの末尾まで繰り返す
		while (reader.Peek() > -1)
		{
			// ファイルを一行ずつ読み込む
			string line = reader.ReadLine();

			// 読み込んだ一行を「,」区切りでリストに格納する
			csvDatas.Add(line.Split(','));
		}
	}
}
