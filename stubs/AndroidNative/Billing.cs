// Stand-in for the Android plug-in's billing: no store is reached. It connects at once, and every
// purchase answers unpaid, so nothing is granted.
using System;

public class AndroidInAppPurchaseManager {
	public static readonly AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();

	public void Connect() {
		Console.WriteLine("billing: connected");
	}

	public void Purchase(string productId) {
		Console.WriteLine("purchase " + productId + ": unpaid");
	}
}

// The plug-in's payment manager that src/ inits and asks whether it is ready.
public class GPaymnetManagerExample {
	public static bool isInited;

	public static void init() {
		AndroidInAppPurchaseManager.Client.Connect();
		isInited = true;
	}
}
