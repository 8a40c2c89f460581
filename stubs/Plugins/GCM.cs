// Stand-in for the GCM push plugin (plain, working): registering answers at once with "reg-" + the first sender id.
using System;

public static class GCM
{
	public static void Register (Action<string> onRegistered, params string[] senderIds)
	{
		onRegistered("reg-" + senderIds[0]);
	}
}
