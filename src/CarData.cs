using System;

/// <summary>
/// The cars on sale and the premium decal patterns.
/// </summary>
[Serializable]
public class CarData
{
	public CarInfo[] cars;
	public PatternInfo[] patterns;

	/// <summary>
	/// Names are compared without spaces and case, so "Car Small" finds "carsmall".
	/// </summary>
	public CarInfo GetCarFromName(string vehicleName)
	{
		string cleaned = vehicleName.Replace(" ", string.Empty);
		return Array.Find(cars, c => string.Equals(c.name.Replace(" ", string.Empty), cleaned, StringComparison.OrdinalIgnoreCase));
	}

	public CarInfo GetCarFromID(int id)
	{
		return Array.Find(cars, c => c.id == id);
	}

	public CarInfo GetCarFromEnum(Vehicles vehicle)
	{
		return Array.Find(cars, c => c.vehicle == vehicle);
	}

	public PatternInfo GetPatternbyInt(int index)
	{
		return patterns[index];
	}
}
