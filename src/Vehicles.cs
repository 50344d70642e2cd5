/// <summary>
/// The cars a mode preset can give the player.
/// </summary>
public enum Vehicles
{
	CarSmall
}
