// Stand-in for the store's in-app billing service. It answers unpaid: a purchase is refused unless a
// test's own call to AnswerPaid says otherwise. A paid purchase hands back its result as JSON,
// {"data": <the purchase as a JSON string>, "signature": ""}; nothing here signs it.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public static class InAppBilling {
	static bool paid;

	public static event Action<string> purchaseSucceeded;

	public static void AnswerPaid(bool value) { paid = value; }
	internal static void Reset() { paid = false; purchaseSucceeded = null; }

	public static void Purchase(string sku) {
		Host.Log.WriteLine("purchase asked: " + sku + (paid ? "" : " (refused: unpaid)"));
		if (!paid) return;
		string data = JsonSerializer.Serialize(new Dictionary<string, string> { { "productId", sku } });
		purchaseSucceeded?.Invoke(JsonSerializer.Serialize(new Dictionary<string, string> { { "data", data }, { "signature", "" } }));
	}
}
