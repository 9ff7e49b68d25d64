// Stand-in for Prime31's StoreKit plug-in (StoreKitBinding): there is no App Store here, so a purchase is answered as
// cancelled. Answers go, as from the native side, as messages to the "StoreKitManager" object. Only a test's own call
// StoreKitBinding.CompletePurchaseForTest(id) answers with a paid purchase (receipt "test:" + id, quantity 1).
using UnityEngine;

namespace Prime31
{
	public class StoreKitBinding
	{
		public static void purchaseProduct(string productIdentifier, int quantity)
		{
			Send("productPurchaseCancelled", "No App Store: " + productIdentifier + " not paid");
		}

		public static void CompletePurchaseForTest(string productIdentifier)
		{
			Send("productPurchased", productIdentifier + "|||test:" + productIdentifier + "|||1");
		}

		private static void Send(string message, string value)
		{
			GameObject manager = GameObject.Find("StoreKitManager");
			if (manager != null)
				manager.SendMessage(message, value);
		}
	}
}
