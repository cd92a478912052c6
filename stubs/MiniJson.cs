// Stand-in for Unity IAP's MiniJson (UnityEngine.Purchasing.MiniJson.JsonEncode) on System.Text.Json.
using System.Text.Json;

namespace UnityEngine.Purchasing
{
	public static class MiniJson
	{
		// Dictionaries, lists, strings, numbers and bools, as JSON text.
		public static string JsonEncode(object json) { return JsonSerializer.Serialize(json); }
	}
}
