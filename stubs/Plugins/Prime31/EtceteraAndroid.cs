// Stand-in for Prime31's EtceteraAndroid (plain): the email composer records its last call and logs it.
using UnityEngine;

public static class EtceteraAndroid
{
	public static string LastTo, LastSubject, LastBody;
	public static bool LastIsHTML;

	public static void showEmailComposer (string toAddress, string subject, string text, bool isHTML)
	{
		LastTo = toAddress;
		LastSubject = subject;
		LastBody = text;
		LastIsHTML = isHTML;
		Debug.Log("Email composer: to " + toAddress + ", subject " + subject);
	}
}
