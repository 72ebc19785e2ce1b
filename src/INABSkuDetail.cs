/// <summary>
/// Turns a JSON array of product records into INABSkuDetail objects. listPurchases parses the text
/// with JSONObject, converts each element to a string dictionary, skips elements whose dictionary
/// is null, and hands the rest to extractSKU, which copies the known keys into fields. A key that
/// is absent leaves its field null, and parsing never sets isChecked.
/// </summary>
public class INABSkuDetail{
	public string itemType;
	public string sku;
	public string type;
	public string title;
	public string price;
	public string description;
	public bool isChecked;

	public INABSkuDetail(){
	}
	
	/// <summary>
	/// A null itemType makes both isInApp and isSubscription return false.
	/// </summary>
	public bool isInApp(){
		return itemType == "inapp";
	}
	
	public bool isSubscription(){
		return itemType == "subs";
	}
	
	public static System.Collections.Generic.List<INABSkuDetail> listPurchases(string json){
		var list = new System.Collections.Generic.List<INABSkuDetail>();

		JSONObject j = new JSONObject(json);
		foreach(var jo in j.list){
			var collection = jo.ToDictionary();
			if(collection != null)
				list.Add(extractSKU(collection));
		}
		
		return list;
	}
	
	public static INABSkuDetail extractSKU(System.Collections.Generic.Dictionary<string, string> collection){
		var skud = new INABSkuDetail();
		
		if(collection.ContainsKey("itemType"))
			skud.itemType = collection["itemType"];
		
		// The record's productId key is stored in sku.
		if(collection.ContainsKey("productId"))
			skud.sku = collection["productId"];
		
		if(collection.ContainsKey("type"))
			skud.type = collection["type"];
		
		if(collection.ContainsKey("title"))
			skud.title = collection["title"];
		
		if(collection.ContainsKey("price"))
			skud.price = collection["price"];
		
		if(collection.ContainsKey("description"))
			skud.description = collection["description"];
		
		return skud;
	}
	
	/// <summary>
	/// Price and isChecked are left out of this text.
	/// </summary>
	public override string ToString(){
		return 
			string.Format("SkuDetailInfo(ItemType: {0})\nSKU: {1}\nType: {2}\nTitle: {3}\nDescription: {4}",
				this.itemType, this.sku, this.type,	this.title, this.description);
	}
}
