// Stand-in for the OneSDK C# layer (SFUserController, SFOnlineUser, SFJSONObject): the signed-in user, JSON on System.Text.Json.
using System.Text.Json.Nodes;

public class SFUserController
{
	static SFUserController instance;
	SFOnlineUser user;

	public static SFUserController GetInstance()
	{
		if (instance == null) instance = new SFUserController();
		return instance;
	}

	// Null until CreateSFOnlineUser has run.
	public SFOnlineUser GetSFUser() { return user; }

	public void CreateSFOnlineUser(long id, string channelId, string channelUserId, string userName, string token, string productCode)
	{
		user = new SFOnlineUser(id, channelId, channelUserId, token, productCode);
	}
}

public class SFOnlineUser
{
	readonly long id;
	readonly string channelId, channelUserId, token, productCode;

	public SFOnlineUser(long id, string channelId, string channelUserId, string token, string productCode)
	{
		this.id = id;
		this.channelId = channelId;
		this.channelUserId = channelUserId;
		this.token = token;
		this.productCode = productCode;
	}

	public long getId() { return id; }
	public string getChannelId() { return channelId; }
	public string getChannelUserId() { return channelUserId; }
	public string getToken() { return token; }
	public string getProductCode() { return productCode; }
}

public class SFJSONObject
{
	readonly JsonObject json;

	public SFJSONObject() { json = new JsonObject(); }
	// Throws on text that is not a JSON object, as the SDK's parser does.
	public SFJSONObject(string text) { json = JsonNode.Parse(text).AsObject(); }
	SFJSONObject(JsonObject json) { this.json = json; }

	// A nested object comes back as SFJSONObject, any other value as its text; null when absent.
	public object get(string key)
	{
		JsonNode node;
		if (!json.TryGetPropertyValue(key, out node) || node == null) return null;
		if (node is JsonObject o) return new SFJSONObject(o);
		if (node is JsonValue v && v.TryGetValue(out string s)) return s;
		return node.ToJsonString();
	}

	public void put(string key, object value)
	{
		json[key] = value is SFJSONObject o ? JsonNode.Parse(o.toString()) : value == null ? null : JsonValue.Create(value.ToString());
	}

	public string toString() { return json.ToJsonString(); }
}
