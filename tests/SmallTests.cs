/*
 * Small checks of the friend status text, gizmo drawing calls and activity of a child under an
 * inactive parent.
 */
using ExitGames.Client.GUI;
using UnityEngine;
using Xunit;

public class SmallTests
{
	class Friend : FriendInfo
	{
		/// <summary>
		/// Sets the inherited name, online flag and room that ToString reads.
		/// </summary>
		public Friend(bool online, string room) { Name = "Ann"; IsOnline = online; Room = room; }
	}

	[Fact]
	public void FriendIsOfflinePlayingOrOnMaster()
	{
		Assert.Equal("Ann\t is: offline", new Friend(false, "Room").ToString());
		Assert.Equal("Ann\t is: playing", new Friend(true, "Room").ToString());
		// Online with an empty room reads as on master rather than playing.
		Assert.Equal("Ann\t is: on master", new Friend(true, "").ToString());
	}

	[Theory]
	[InlineData(GizmoType.Cube, "Cube", 2)]
	[InlineData(GizmoType.Sphere, "Sphere", 1)]
	[InlineData(GizmoType.WireCube, "WireCube", 2)]
	[InlineData(GizmoType.WireSphere, "WireSphere", 1)]
	public void GizmosAreDrawnInTheColourGiven(GizmoType type, string kind, float size)
	{
		Color red = new Color(1, 0, 0, 1);
		GizmoTypeDrawer.Draw(new Vector3(1, 2, 3), type, red, 2);
		// Gizmos.last records the latest draw. Given size 2, cubes are drawn 2 wide and spheres
		// with radius 1.
		Assert.Equal((kind, new Vector3(1, 2, 3), Vector3.one * size, red), Gizmos.last);
	}

	[Fact]
	public void GetActiveFollowsTheParent()
	{
		GameScene.Build();
		GameObject parent = GameScene.Make("Parent");
		GameObject child = GameScene.Make("Child", parent.transform);
		Assert.True(child.GetActive());
		parent.SetActive(false);
		// GetActive turns false under an inactive parent while the child's own activeSelf stays
		// true.
		Assert.False(child.GetActive());
		Assert.True(child.activeSelf);
	}
}
