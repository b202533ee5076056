// Prime31 Etcetera stand-in (device dialog): prints the alert instead of showing it.
public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton)
	{
		System.Console.WriteLine("Alert: " + title + " | " + message + " | [" + positiveButton + "]");
	}
}
