// Stand-in for the Android social plug-in: a plain sign-in and a post that is printed, not sent.
using System;
using System.Collections;

public static class FacebookAndroid {
	static bool loggedIn;

	public static void init(string appId) {
		loggedIn = false;
	}

	public static bool isSessionValid() {
		return loggedIn;
	}

	public static void loginWithRequestedPermissions(string[] permissions) {
		Console.WriteLine("facebook login: " + string.Join(", ", permissions));
		loggedIn = true;
	}
}

public class Facebook {
	public static Facebook instance = new Facebook();
	int posts;

	/// <summary>
	/// Answers the new post's id, or an error when no session is valid.
	/// </summary>
	public void postImage(byte[] image, string message, Action<string, object> completionHandler) {
		if (!FacebookAndroid.isSessionValid()) {
			completionHandler("error: not logged in", null);
			return;
		}
		posts++;
		Console.WriteLine("facebook post: " + message + " (" + image.Length + " bytes of PNG)");
		Hashtable result = new Hashtable();
		result["id"] = "post" + posts;
		completionHandler(null, result);
	}
}

public static class ResultLogger {
	public static void logObject(object result) {
		Hashtable table = result as Hashtable;
		if (table == null) {
			Console.WriteLine("result: " + result);
			return;
		}
		foreach (DictionaryEntry e in table)
			Console.WriteLine("result: " + e.Key + " = " + e.Value);
	}
}
