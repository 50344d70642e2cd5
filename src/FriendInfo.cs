using System;

using UnityEngine;

/// <summary>
/// Info on a friend, as sent by Photon Cloud Friend Finding.
/// </summary>
/// <remarks>
/// This is just a container.
///
/// Each FriendInfo has properties: Name, IsOnline, Room and IsInRoom.
/// </remarks>
public class FriendInfo
{
	public string Name { get; protected internal set; }

	public bool IsOnline { get; protected internal set; }

	public string Room { get; protected internal set; }

	/// <summary>
	/// Counts as in a room only when online with a non-empty room name.
	/// </summary>
	public bool IsInRoom { get { return this.IsOnline && !String.IsNullOrEmpty(this.Room); } }
	

	public override string ToString()
	{
		// Prints offline, playing when in a room, or on master otherwise.
		return string.Format("{0}\t is: {1}", this.Name, !this.IsOnline ? "offline" : this.IsInRoom ? "playing" : "on master");
	}
}
