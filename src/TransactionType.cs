/// <summary>
/// How an item is paid for: in-game currency or an in-app purchase.
/// </summary>
public enum TransactionType
{
	Currency,
	IAP
}
