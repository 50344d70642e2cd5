using System;

/// <summary>
/// A saved premium item and whether it has been bought.
/// </summary>
[Serializable]
public class Owned
{
	public string name;
	public bool bought;
}
