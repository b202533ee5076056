// GameAnalytics stand-in (analytics service): prints each event instead of sending it.
public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName)
			{
				System.Console.WriteLine("Analytics: " + eventName);
			}
		}

		public static class Business
		{
			public static void NewEvent(string eventName, string currency, int amount)
			{
				System.Console.WriteLine("Analytics: " + eventName + " " + amount + " " + currency);
			}
		}
	}
}
