/// <summary>
/// Saved settings: true mutes the sound effects / the music; selectedGender true plays as the
/// female player.
/// </summary>
public static class SettingsPrefs
{
	public static bool sfxState = false;
	public static bool musicState = false;
	public static bool selectedGender = false;
}
