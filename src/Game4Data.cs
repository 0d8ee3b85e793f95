/*
 * Reads the "data" CSV text asset from Resources into a list of StageData, one entry per row. The
 * list lives on a persistent object reached through Game4Data.self. Each entry's index is its row
 * order, its name and description come from the columns chosen by Define.self.LANG, and its sprite
 * is loaded from Resources/Object using the first column.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class StageData
{
	public string name = string.Empty;
	public string desc = string.Empty;
	public string deadName = string.Empty;
	public string spriteName = string.Empty;
	public Sprite sprite;
	public int index;
}

public class Game4Data : MonoBehaviour
{
	public static Game4Data self;
	public List<StageData> data = new List<StageData>();
	
	// Use this for initialization
	void Awake () 
	{
		self = this;
		// The list is cleared so entries set in the inspector don't mix with the loaded rows.
		data.Clear();

		Load();
		
		DontDestroyOnLoad(gameObject);
	}

	void Load()
	{
		TextAsset txt = Resources.Load<TextAsset>("data");
		
		if (txt == null)
		{
			return;
		}

		LoadCSV(txt.bytes);
	}

	bool LoadCSV(byte[] bytes)
	{
		if (bytes == null)
		{
			return false;
		}
		
		ByteReader br		= new ByteReader(bytes);
		BetterList<string> s = br.ReadCSV();
		int index = 0;
		
		// ReadCSV returns null at the end of the data, which ends the loop.
		while (s != null)
		{
			StageData stage = new StageData();
			stage.index = index;
			stage.spriteName = s[0];
			stage.deadName = s[1];
			// Columns 2 to 4 hold names and columns 5 to 7 hold descriptions, so LANG 1 reads
			// columns 3 and 6.
			stage.name = s[2+Define.self.LANG];
			stage.desc = s[5+Define.self.LANG];
			stage.sprite = Resources.Load<Sprite>("Object/" + stage.spriteName);
			
			data.Add(stage);
			
			s = br.ReadCSV();
			++index;
		}
		
		return true;
	}
}
