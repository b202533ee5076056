// Prime31 Facebook stand-in (sign-in and sharing service): no network here. Signing in opens the
// session at once, and a dialog is printed and reported as completed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prime31
{
	public enum FacebookSessionLoginBehavior { SSOWithFallback, SSOOnly, SuppressSSO }

	public class P31Error
	{
		public string message;
		public override string ToString() { return message; }
	}

	public static class FacebookManager
	{
		public static event Action sessionOpenedEvent;
		public static event Action<string> dialogCompletedWithUrlEvent;
		public static event Action<P31Error> dialogFailedEvent;

		internal static void OpenSession() { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
		internal static void CompleteDialog(string url) { if (dialogCompletedWithUrlEvent != null) dialogCompletedWithUrlEvent(url); }
	}

	public static class FacebookAndroid
	{
		static bool session;

		/// <summary>
		/// Both are empty here, so the chosen login behaviour has no effect; the Prime31 plugin
		/// hands these settings to the native Facebook SDK.
		/// </summary>
		public static void init(bool printDebug) { }
		public static void setSessionLoginBehavior(FacebookSessionLoginBehavior loginBehavior) { }
		public static bool isSessionValid() { return session; }

		public static void loginWithPublishPermissions(string[] permissions)
		{
			Console.WriteLine("Facebook: signed in with " + string.Join(", ", permissions));
			session = true;
			FacebookManager.OpenSession();
		}

		public static void showDialog(string dialogType, Dictionary<string, string> parameters)
		{
			Console.WriteLine("Facebook: " + dialogType + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
			FacebookManager.CompleteDialog("fbconnect://success");
		}
	}

	public static class Utils
	{
		public static void logObject(object obj) { Console.WriteLine(obj); }
	}
}
