// Stand-in for the multiplayer server connection (plain): Connect raises OnConnected, or OnDisconnected("unreachable") when a test set Unreachable.
using System;
using UnityEngine;

public class ServerManager : MonoBehaviour
{
	public static ServerManager Instance;

	// Test-only: the server cannot be reached.
	public static bool Unreachable;

	public static event Action OnConnected;
	// The reason: "unreachable" (Connect failed) or "closed" (Disconnect).
	public static event Action<string> OnDisconnected;

	public bool IsConnected { get; private set; }

	void Awake ()
	{
		Instance = this;
	}

	public void Connect ()
	{
		if (Unreachable)
		{
			Debug.Log("ServerManager: server unreachable");
			if (OnDisconnected != null) OnDisconnected("unreachable");
			return;
		}
		IsConnected = true;
		Debug.Log("ServerManager: connected");
		if (OnConnected != null) OnConnected();
	}

	// Closes an open connection; nothing happens when none is open.
	public void Disconnect ()
	{
		if (!IsConnected) return;
		IsConnected = false;
		Debug.Log("ServerManager: disconnected");
		if (OnDisconnected != null) OnDisconnected("closed");
	}
}
