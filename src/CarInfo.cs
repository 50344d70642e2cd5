using System;

/// <summary>
/// A car on sale: its name, id, price, how it is paid for and its prefab in Resources.
/// </summary>
[Serializable]
public class CarInfo
{
	public string name;
	public int id;
	public Vehicles vehicle;
	public int price;
	public TransactionType purchaseType;
	public string prefabName;

	public int GetPrice { get { return price; } }

	public TransactionType GetPurchaseType { get { return purchaseType; } }

	/// <summary>
	/// The Resources name of the car's prefab; solo and online play use the same one.
	/// </summary>
	public string GetPrefabName(bool singlePlayer)
	{
		return prefabName;
	}
}
