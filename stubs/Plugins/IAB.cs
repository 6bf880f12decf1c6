// Stand-in for the Android in-app billing plug-in. It never sells: billing is supported, and every
// purchase ends in purchaseFailedEvent. Only a test's own call may raise a success.
using System;

public static class IABAndroid {
	public static void init(string publicKey) {
		IABAndroidManager.billingSupported(true);
	}

	public static void purchaseProduct(string productId) {
		Console.WriteLine("billing: purchase " + productId);
		IABAndroidManager.purchaseFailed(productId, "This device has no store: the purchase was not made.");
	}
}

public static class IABAndroidManager {
	public static event Action<bool> billingSupportedEvent;
	public static event Action<string, string> purchaseSucceededEvent;
	public static event Action<string, string> purchaseCancelledEvent;
	public static event Action<string, string> purchaseFailedEvent;

	internal static void billingSupported(bool supported) {
		if (billingSupportedEvent != null)
			billingSupportedEvent(supported);
	}

	internal static void purchaseFailed(string productId, string reason) {
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(productId, reason);
	}

	/// <summary>
	/// For tests only: nothing in the game or the start calls it.
	/// </summary>
	public static void purchaseSucceeded(string productId, string payload) {
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(productId, payload);
	}
}
