namespace ExitGames.Client.GUI
{
    /// <summary>
    /// The shapes GizmoTypeDrawer can draw.
    /// </summary>
    public enum GizmoType
    {
        WireSphere,
        Sphere,
        WireCube,
        Cube
    }
}
