// Stand-in for the JSONObject asset (a JSON reader), parsing with System.Text.Json: an array's items
// in list, an object's members as strings through ToDictionary.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject {
	public List<JSONObject> list = new List<JSONObject>();
	readonly JsonElement element;

	public JSONObject(string json) : this(JsonDocument.Parse(json).RootElement) { }

	JSONObject(JsonElement element) {
		this.element = element;
		if (element.ValueKind == JsonValueKind.Array)
			foreach (var item in element.EnumerateArray()) list.Add(new JSONObject(item));
	}

	// Null unless this is an object; a member that is not a string keeps its JSON text.
	public Dictionary<string, string> ToDictionary() {
		if (element.ValueKind != JsonValueKind.Object) return null;
		var d = new Dictionary<string, string>();
		foreach (var p in element.EnumerateObject())
			d[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
		return d;
	}
}
