/*
 * Starts store purchases and credits coins for them. Buy records the SKU in currentID and calls
 * InAppBilling.Purchase. When the billing event fires, purchaseSucceeded reads the data and
 * signature and calls verification, which runs verify to add coins in PlayerPrefs according to
 * currentID.
 */
using UnityEngine;
public class Nullable{
	public Nullable(){}
	/// <summary>
	/// Lets a Nullable reference be tested as a bool, giving true when it is not null.
	/// </summary>
	public static implicit operator bool(Nullable o){
		return o == null ? false : true;
	}
}
public class InappPurchases : MonoBehaviour
{
    public string publicKey = "//DEVELOPER_PUBLIC_KEY//";
    string currentID;
    private void Start()
    {

    }

    void OnEnable()
    {
		InAppBilling.purchaseSucceeded += purchaseSucceeded;
    }

    void OnDisable()
    {
		InAppBilling.purchaseSucceeded -= purchaseSucceeded;
    }

    public void Buy(string sku)
    {
		currentID = sku;
		InAppBilling.Purchase(sku);
    }
	void purchaseSucceeded(string json){
		INABVerification result = INABVerification.extractResult(json);
		verification(result.purchaseData, result.signature);
	}
	void verify(){
		// For example, cash_bundle3 adds 30000 to totalCoins and also stores adsBlock as yes; any
		// other currentID changes nothing.
		if (currentID == "cash_bundle1") {
						PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins") + 5000);
						PlayerPrefs.Save ();
				} else if (currentID == "cash_bundle2") {
						PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins") + 12000);
						PlayerPrefs.Save ();
				} else if (currentID == "cash_bundle3") {
						PlayerPrefs.SetInt ("totalCoins", PlayerPrefs.GetInt ("totalCoins") + 30000);
						PlayerPrefs.Save ();
						PlayerPrefs.SetString ("adsBlock", "yes");
						PlayerPrefs.Save ();
				}

	}

    void verification(string data, string signature)
    {
		verify ();


    }
}
