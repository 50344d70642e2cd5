using System;

/// <summary>
/// A car's saved record: its upgrade levels (1 to 6), paint and whether it is unlocked.
/// </summary>
[Serializable]
public class CarSave
{
	public string name;
	public int acceleration = 1;
	public int topSpeed = 1;
	public int handling = 1;
	public int brakes = 1;
	public int basicPaint;
	public bool unlocked;
	public string CurrentColour;
}
