// MasterAudio stand-in (audio device): there is no sound here, so it prints the sound's name.
public static class MasterAudio
{
	public static void PlaySound(string sType)
	{
		System.Console.WriteLine("Sound: " + sType);
	}
}
