using UnityEngine;

/// <summary>
/// The player's coins, kept in the saved game.
/// </summary>
public class CurrencyManager : MonoBehaviour
{
	public static CurrencyManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public decimal CheckBalance()
	{
		return SaveGameHandler.instance.money;
	}

	public void Withdraw(int amount)
	{
		SaveGameHandler.instance.IncrementMoney(-amount);
	}
}
