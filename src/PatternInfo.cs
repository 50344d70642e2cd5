using System;

/// <summary>
/// A premium decal pattern and its price.
/// </summary>
[Serializable]
public class PatternInfo
{
	public string name;
	public int price;
}
