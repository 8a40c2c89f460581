// Stand-in for Prime31's EtceteraAndroid (plain): the email composer records its last subject and logs the call.
using UnityEngine;

public static class EtceteraAndroid
{
	public static string LastSubject;

	public static void showEmailComposer (string toAddress, string subject, string text, bool isHTML)
	{
		LastSubject = subject;
		Debug.Log("Email composer: to " + toAddress + ", subject " + subject);
	}
}
