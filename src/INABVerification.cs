/// <summary>
/// Reads the data and signature fields of a purchase result into an INABVerification, leaving
/// either one null when its key is missing.
/// </summary>
public class INABVerification{
	public string purchaseData;
	public string signature;
	
	public INABVerification(){
	}
	
	/// <summary>
	/// Parses the JSON text and passes its dictionary to the overload below.
	/// </summary>
	public static INABVerification extractResult(string json){
		JSONObject j = new JSONObject(json);
		return extractResult(j.ToDictionary());
	}	
	
	public static INABVerification extractResult(System.Collections.Generic.Dictionary<string, string> collection){
		var res = new INABVerification();
		
		if(collection.ContainsKey("data"))
			res.purchaseData = collection["data"];
		
		if(collection.ContainsKey("signature"))
			res.signature = collection["signature"];
		
		return res;
	}
}
