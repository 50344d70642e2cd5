/// <summary>
/// The maps a solo mode can be played on.
/// </summary>
public enum MapSelection
{
	Coliseum
}
