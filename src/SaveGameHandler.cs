using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The saved game: money, the equipped car, a record per car, premium items and scores. It is
/// read from PlayerPrefs in Awake and written there by SaveLocal.
/// </summary>
public class SaveGameHandler : MonoBehaviour
{
	public static SaveGameHandler instance;

	const string SaveKey = "SaveGame";

	[Serializable]
	public class ScoreRecord
	{
		public string id;
		public int score;
	}

	[Serializable]
	public class SaveData
	{
		public int money;
		public int equippedVehicle;
		public List<CarSave> cars = new List<CarSave>();
		public List<Owned> premiumItems = new List<Owned>();
		public List<ScoreRecord> scores = new List<ScoreRecord>();
	}

	SaveData _save = new SaveData();

	public int money { get { return _save.money; } }

	void Awake()
	{
		instance = this;
		if (PlayerPrefs.HasKey(SaveKey))
		{
			_save = JsonUtility.FromJson<SaveData>(PlayerPrefs.GetString(SaveKey));
		}
	}

	/// <summary>
	/// The car's record, spaces in the name ignored; a car not saved yet starts locked at level 1.
	/// </summary>
	public CarSave GetCar(string vehicleName)
	{
		string cleanedVehicleName = vehicleName.Replace(" ", string.Empty);
		CarSave car = _save.cars.Find(c => c.name == cleanedVehicleName);
		if (car == null)
		{
			car = new CarSave { name = cleanedVehicleName };
			_save.cars.Add(car);
		}
		return car;
	}

	/// <summary>
	/// The premium item's record, or null when it has never been recorded.
	/// </summary>
	public Owned GetPremiumItem(string itemName)
	{
		return _save.premiumItems.Find(p => p.name == itemName);
	}

	public bool OwnPremiumSkins(string vehicleName, string skinColour)
	{
		Owned skin = GetPremiumItem(vehicleName.Replace(" ", string.Empty) + skinColour);
		return skin != null && skin.bought;
	}

	public void UnlockAll()
	{
		foreach (CarInfo car in ControlScript.Instance.carData.cars)
		{
			GetCar(car.name).unlocked = true;
		}
	}

	public int GetScore(string id)
	{
		ScoreRecord record = _save.scores.Find(s => s.id == id);
		return record == null ? 0 : record.score;
	}

	/// <summary>
	/// Stores the score; with keepBest a lower score leaves the stored one.
	/// </summary>
	public void SetScore(string id, int score, bool keepBest, bool save)
	{
		ScoreRecord record = _save.scores.Find(s => s.id == id);
		if (record == null)
		{
			record = new ScoreRecord { id = id, score = score };
			_save.scores.Add(record);
		}
		else if (!keepBest || score > record.score)
		{
			record.score = score;
		}
		if (save) SaveLocal(true);
	}

	public void IncrementMoney(int amount)
	{
		_save.money += amount;
	}

	public int GetEquippedVehicle()
	{
		return _save.equippedVehicle;
	}

	/// <summary>
	/// Writes the save to PlayerPrefs; flush also writes PlayerPrefs out.
	/// </summary>
	public void SaveLocal(bool flush)
	{
		PlayerPrefs.SetString(SaveKey, JsonUtility.ToJson(_save));
		if (flush) PlayerPrefs.Save();
	}
}
