/// <summary>
/// The points code shared with the game server. For key k (1 to 10) a value v is sent as the
/// digits of v * (k + 6) + 131 * k, each digit d written as (3 * d + k) mod 10; a minus sign stays.
/// </summary>
public static class Encryption
{
	static char[][] encodeDigit;
	static char[][] decodeDigit;

	public static void Initialize ()
	{
		encodeDigit = new char[11][];
		decodeDigit = new char[11][];
		for (int k = 1; k <= 10; k++) {
			encodeDigit [k] = new char[10];
			decodeDigit [k] = new char[10];
			for (int d = 0; d < 10; d++) {
				int e = (3 * d + k) % 10;
				encodeDigit [k] [d] = (char)('0' + e);
				decodeDigit [k] [e] = (char)('0' + d);
			}
		}
	}

	public static string encryptPointsSystem (int value, int key)
	{
		long coded = (long)value * (key + 6) + 131L * key;
		return MapDigits (coded.ToString (), encodeDigit [key]);
	}

	public static string decryptPointsSystem (string cipher, int key)
	{
		long coded = long.Parse (MapDigits (cipher, decodeDigit [key]));
		return ((coded - 131L * key) / (key + 6)).ToString ();
	}

	static string MapDigits (string s, char[] map)
	{
		char[] chars = s.ToCharArray ();
		for (int i = 0; i < chars.Length; i++) {
			if (chars [i] >= '0' && chars [i] <= '9') {
				chars [i] = map [chars [i] - '0'];
			}
		}
		return new string (chars);
	}
}
