/*
 * Keeps the game's save in memory: SaveData wraps a SaveGameData, which wraps the SaveUserData
 * fields. When save.json exists, the constructor replaces the default user data with the data
 * parsed from it; SaveUserData.save writes the fields back with LitJson. Item counts are keyed by
 * the string form of the ID.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The save, read from Application.persistentDataPath when made.
/// </summary>
public class SaveData : Singleton<SaveData>
{
	private SaveGameData gameData_ = new SaveGameData();

	public SaveData()
	{
		string file = path();
		if (File.Exists(file)) {
			gameData_.userData_ = JsonMapper.ToObject<SaveUserData>(File.ReadAllText(file));
		}
	}

	public static string path()
	{
		return Path.Combine(Application.persistentDataPath, "save.json");
	}

	public SaveGameData getGameData()
	{
		return gameData_;
	}
}

public class SaveGameData
{
	public SaveUserData userData_ = new SaveUserData();

	public SaveUserData getUserData()
	{
		return userData_;
	}
}

/// <summary>
/// The player's values; item counts are kept by item ID.
/// </summary>
public class SaveUserData
{
	public int coin_ = 0;
	public int bonusJewel_ = 0;
	public int heart_ = Constant.HeartMax;
	public bool heartInfinite_ = false;
	public int itemStageNum_ = 0;
	public int currentStage_ = 1;
	public List<int> privileges_ = new List<int>();
	public Dictionary<string, int> items_ = new Dictionary<string, int>();

	public int getItemNum(int id)
	{
		int num;
		// An ID that was never set reads as 0.
		return items_.TryGetValue(id.ToString(), out num) ? num : 0;
	}

	public void setItemNum(int id, int num)
	{
		// The key is the ID's string form, so ID 3 is stored under "3"; setting it again
		// overwrites the count.
		items_[id.ToString()] = num;
	}

	public void save()
	{
		File.WriteAllText(SaveData.path(), JsonMapper.ToJson(this));
	}
}
