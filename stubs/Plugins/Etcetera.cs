// Stand-in for the Android dialog plug-in: the dialogs print what the device would show; the
// device's answer comes back through EtceteraAndroidManager's events.
using System;

public static class EtceteraAndroid {
	public static void showAlert(string title, string message, string positiveButton) {
		Console.WriteLine("alert: " + title + " | " + message + " [" + positiveButton + "]");
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton) {
		Console.WriteLine("alert: " + title + " | " + message + " [" + positiveButton + "] [" + negativeButton + "]");
	}

	public static void showAlertPrompt(string title, string message, string placeholder, string text, string positiveButton, string negativeButton) {
		Console.WriteLine("prompt: " + title + " | " + message + " [" + positiveButton + "] [" + negativeButton + "]");
	}

	public static void askForReviewNow(string title, string message, string packageName, bool otherStore) {
		Console.WriteLine("review: " + title + " | " + message + " (" + packageName + ")");
	}
}

public static class EtceteraAndroidManager {
	public static event Action<string> alertButtonClickedEvent;
	public static event Action<string> promptFinishedWithTextEvent;

	// The device's side: the start calls these when the player answers a dialog.
	public static void alertButtonClicked(string button) {
		if (alertButtonClickedEvent != null)
			alertButtonClickedEvent(button);
	}

	public static void promptFinishedWithText(string text) {
		if (promptFinishedWithTextEvent != null)
			promptFinishedWithTextEvent(text);
	}
}
