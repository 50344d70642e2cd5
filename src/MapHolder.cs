/// <summary>
/// Maps a map to its level index; levels 0 and 1 are the loader and the menu, so maps start at 2.
/// </summary>
public static class MapHolder
{
	public static int GetMapID(MapSelection map)
	{
		return (int)map + 2;
	}
}
