// Stands in for the game's own web server: an HTTP listener on 127.0.0.1 answering the game's ajax actions from a small store, and serving the cloud saves sent to it.
// The store is kept in the file that SM_SERVER_STORE names (default <temp>/sm-server.json): read at start, written after each change.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Web;
using UnityEngine;

/// <summary>
/// Keeps accounts, tickets and cloud saves in static collections loaded by Start, and answers them
/// from one background thread over HttpListener. A GET returns the cloud save whose file name is
/// the last URL segment. A POST to the ajax path is split into form fields and file parts by
/// ReadForm. Act then switches on the action field, taking the customer from a custid field or else
/// from the session cookie that getguest or getuser set. All state is touched under the gate lock,
/// and each action outside readingActions that yields a reply rewrites the whole store file.
/// </summary>
public static class GameServer
{
	// The path of AjaxRequest.SERVER_URL, which the WWW stand-in forwards here.
	const string AjaxPath = "/sm/ajax.php";
	const string SessionCookie = "session";
	const string DateFormat = "yyyy-MM-dd HH:mm:ss";
	const int PackSeconds = 14400;		// a free pack every 4 hours, two at most (OverviewScreen)

	// Product code, price (CNY) and credits given when paid; the first nine are ShopPricesData in order.
	static readonly string[] productCodes = { "smc_bundle_1", "smc_bundle_2", "smc_bundle_3", "smc_credits_1", "smc_credits_2", "smc_credits_3", "smc_credits_4", "smc_credits_5", "smc_credits_6", "smc_credits_1_0" };
	static readonly int[] productPrices = { 68, 128, 328, 6, 30, 68, 128, 328, 648, 68 };
	static readonly int[] productCredits = { 1000, 2500, 7000, 100, 550, 1300, 2600, 7000, 15000, 1000 };
	// Name packs on offer (id, name, rating); 16 is the one the game ships, the files are elsewhere.
	static readonly string[][] namePacks = { new[] { "16", "Ultra World Pack", "4.5" } };
	static readonly string[] bannedWords = { "admin", "fuck", "shit", "官方", "客服", "管理员" };
	// FAQ categories: title, then question and answer pairs.
	static readonly string[][] faq =
	{
		new[] { "Saves", "How do I back up my game?", "Open Settings, choose Save and copy your slot to the cloud.",
			"How do I get a cloud save back?", "Sign in with the same account: a device without saves downloads it." },
		new[] { "Shop", "When do bought credits arrive?", "As soon as the payment is confirmed; the top bar shows them.",
			"What are free packs?", "A free pack is ready every four hours and up to two wait for you." },
	};
	static readonly string[] customerActions = { "setdatapack", "buypack", "savemanagername", "getSupportInitialData", "sendSupportMessage", "uploadsave",
		"uploadticketsave", "getcloudmeta", "deleteCloudSlot", "reportSaveError", "boughtSpecialOffer", "sync" };
	static readonly string[] readingActions = { "spdata", "getnamepacks", "getSupportInitialData", "getFAQInitialData", "getcloudmeta" };

	class Customer
	{
		public int id, credits, dataPackId = 16, dataPackChanged, saveSlots = 1;
		public string platformId, platformUser = "", language, country, managerName, dataPackName;
		public DateTime registered;
		public long freePackDate;
		public bool offerBought;
		public Ticket ticket;
		public List<string> saveErrors = new List<string>();
	}

	class Ticket
	{
		public int id;
		public string name;
		public List<Tuple<bool, string, long>> messages = new List<Tuple<bool, string, long>>();	// from the customer?, text, time
		public Dictionary<int, byte[]> files = new Dictionary<int, byte[]>();	// by save slot
	}

	class CloudSave
	{
		public int custId, slot, clubId;
		public string fileName, clubName, logo, saveDate, gameDate;
		public byte[] data;
	}

	// What the store file holds.
	class Store
	{
		public Dictionary<string, Customer> customers = new Dictionary<string, Customer>();	// by platform id
		public List<CloudSave> cloud = new List<CloudSave>();
		public int lastTicket;
	}

	static readonly object gate = new object();
	static readonly JsonSerializerOptions storeFormat = new JsonSerializerOptions { IncludeFields = true };
	static HttpListener listener;
	static string storePath;
	static Dictionary<string, Customer> customers;	// by platform id
	static Dictionary<string, Customer> sessions;
	static List<CloudSave> cloud;
	static int lastTicket;
	static System.Random random;

	// Listens on the port of SM_SERVER_URL (else a free one) with the stored accounts and saves, and points WWW here.
	public static void Start()
	{
		lock (gate)
		{
			if (listener != null) return;
			string env = Environment.GetEnvironmentVariable("SM_SERVER_URL");
			int port = string.IsNullOrEmpty(env) ? 0 : new Uri(env).Port;
			if (port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			storePath = Environment.GetEnvironmentVariable("SM_SERVER_STORE");
			if (string.IsNullOrEmpty(storePath)) storePath = Path.Combine(Path.GetTempPath(), "sm-server.json");
			Store store = File.Exists(storePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(storePath), storeFormat) : new Store();
			customers = store.customers;
			cloud = store.cloud;
			lastTicket = store.lastTicket;
			sessions = new Dictionary<string, Customer>();
			random = new System.Random();
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			WWW.ServerBaseUrl = "http://127.0.0.1:" + port;
			HttpListener l = listener;
			new Thread(() => Serve(l)) { IsBackground = true, Name = "GameServer" }.Start();
		}
	}

	public static void Stop()
	{
		lock (gate)
		{
			if (listener == null) return;
			listener.Close();
			listener = null;
		}
	}

	// The billing platform's notice of a paid order: callbackMessage is "<custid>-<product code>-android".
	internal static void PaymentReceived(string callbackMessage)
	{
		string[] parts = callbackMessage.Split('-');
		lock (gate)
		{
			if (customers == null || parts.Length < 3) return;
			Customer c = FindById(parts[0]);
			int i = Array.IndexOf(productCodes, string.Join("-", parts, 1, parts.Length - 2));
			if (c != null && i >= 0) c.credits += productCredits[i];
			WriteStore();
		}
	}

	static void WriteStore()
	{
		File.WriteAllText(storePath, JsonSerializer.Serialize(new Store { customers = customers, cloud = cloud, lastTicket = lastTicket }, storeFormat));
	}

	static void Serve(HttpListener l)
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = l.GetContext(); }
			catch (Exception) { return; }
			try { Answer(context); }
			catch (Exception e)
			{
				Console.WriteLine("GameServer: " + e);
				try { Reply(context, 500, Encoding.UTF8.GetBytes(e.Message), "text/plain"); } catch (Exception) { }
			}
		}
	}

	static void Answer(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		if (request.HttpMethod == "GET")
		{
			string name = request.Url.Segments[request.Url.Segments.Length - 1];
			byte[] file = null;
			lock (gate)
				foreach (CloudSave s in cloud)
					if (s.fileName == name) file = s.data;
			if (file == null) Reply(context, 404, Encoding.UTF8.GetBytes("Not Found"), "text/plain");
			else Reply(context, 200, file, "application/octet-stream");
			return;
		}
		if (request.HttpMethod != "POST" || request.Url.AbsolutePath != AjaxPath)
		{
			Reply(context, 404, Encoding.UTF8.GetBytes("Not Found"), "text/plain");
			return;
		}

		var form = new Dictionary<string, string>();
		var files = new Dictionary<string, byte[]>();
		ReadForm(request, form, files);
		int status = 200;
		string newSession = null;
		JsonObject reply;
		lock (gate)
		{
			Customer session = null;
			Cookie cookie = request.Cookies[SessionCookie];
			if (cookie != null) sessions.TryGetValue(cookie.Value, out session);
			reply = Act(Field(form, "action"), form, files, session, ref status, ref newSession);
			if (reply != null && Array.IndexOf(readingActions, Field(form, "action")) < 0) WriteStore();
		}
		if (newSession != null) context.Response.AppendHeader("Set-Cookie", SessionCookie + "=" + newSession + "; Path=/");
		if (reply == null) Reply(context, 404, Encoding.UTF8.GetBytes("Not Found"), "text/plain");
		else Reply(context, status, Encoding.UTF8.GetBytes(reply.ToJsonString()), "application/json; charset=utf-8");
	}

	// Actions without a custid field are the signed-in session's (the cookie that getuser/getguest set).
	static JsonObject Act(string action, Dictionary<string, string> form, Dictionary<string, byte[]> files, Customer session, ref int status, ref string newSession)
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		Customer c = form.ContainsKey("custid") ? FindById(form["custid"]) : session;
		if (c == null && Array.IndexOf(customerActions, action) >= 0)
		{
			status = 403;
			return Fail("nocustomer");
		}
		int slot;
		switch (action)
		{
			case "getguest":
			case "getuser":
				string platformId = Field(form, "platformid");
				if (platformId.Length == 0)
				{
					status = 400;
					return Fail("noplatformid");
				}
				if (!customers.TryGetValue(platformId, out c))
				{
					// A new customer's first pack is ready at once (the game counts it ready only past the 4 hours).
					c = new Customer { id = 1001 + customers.Count, platformId = platformId, registered = DateTime.UtcNow, freePackDate = now - PackSeconds - 1 };
					customers.Add(platformId, c);
				}
				if (action == "getuser") c.platformUser = Field(form, "platformuser");
				c.language = Field(form, "lang");
				if (c.country == null) c.country = Country(c.language);
				newSession = Guid.NewGuid().ToString("N");
				sessions[newSession] = c;
				return SyncReply(c, now);
			case "spdata":
				return SyncReply(session, now);
			case "getnamepacks":
				JsonArray packs = new JsonArray();
				foreach (string[] pack in namePacks) packs.Add(new JsonArray(JsonValue.Create(pack[0]), JsonValue.Create(pack[1]), JsonValue.Create(pack[2])));
				return new JsonObject { ["namepacks"] = packs };
			case "setdatapack":
				int packId;
				if (!int.TryParse(Field(form, "datapackid"), out packId)) return Fail("nodatapack");
				c.dataPackId = packId;
				c.dataPackName = null;
				foreach (string[] pack in namePacks)
					if (pack[0] == packId.ToString()) c.dataPackName = pack[1];
				c.dataPackChanged = 1;
				return Success();
			case "buypack":
				if (Field(form, "packid") != "1" || now < c.freePackDate + PackSeconds)
					return new JsonObject { ["success"] = "false", ["st"] = now.ToString() };
				int reward = random.Next(1, 4);		// 1 credits, 2 a club point, 3 cash
				int credits = reward == 1 ? 5 * random.Next(1, 6) : 0;
				c.credits += credits;
				c.freePackDate = Math.Max(c.freePackDate + PackSeconds, now - PackSeconds);
				return new JsonObject { ["success"] = "true", ["st"] = now.ToString(), ["Reward"] = reward.ToString(), ["credits"] = credits.ToString(),
					["CustomerSPData"] = new JsonObject { ["FreePackDate"] = c.freePackDate.ToString(), ["Credits"] = c.credits.ToString() } };
			case "savemanagername":
				string managerName = Field(form, "managername").Trim();
				if (managerName.Length == 0) return Fail("noname");
				foreach (string word in bannedWords)
					if (managerName.ToLowerInvariant().Contains(word)) return Fail("bannedwords");
				c.managerName = managerName;
				return Success();
			case "getSupportInitialData":
				return new JsonObject { ["ticketData"] = c.ticket == null ? null : TicketJson(c.ticket) };
			case "getFAQInitialData":
				JsonArray categories = new JsonArray();
				foreach (string[] category in faq)
				{
					JsonArray questions = new JsonArray();
					for (int i = 1; i + 1 < category.Length; i += 2) questions.Add(new JsonObject { ["q"] = category[i], ["a"] = category[i + 1] });
					categories.Add(new JsonObject { ["title"] = category[0], ["questions"] = questions });
				}
				return new JsonObject { ["faqData"] = categories };
			case "sendSupportMessage":
				string message = Field(form, "supportmessage");
				if (message.Trim().Length == 0) return Fail("nomessage");
				if (c.ticket == null) c.ticket = new Ticket { id = ++lastTicket };
				c.ticket.name = Field(form, "supportname");
				c.ticket.messages.Add(Tuple.Create(true, message, now));
				JsonObject sent = Success();
				sent["ticketData"] = TicketJson(c.ticket);
				return sent;
			case "uploadsave":
				byte[] data;
				if (!files.TryGetValue("file", out data) || !int.TryParse(Field(form, "slot"), out slot) || slot < 0 || slot >= c.saveSlots) return Fail("noslot");
				int clubId;
				int.TryParse(Field(form, "clubid"), out clubId);
				cloud.RemoveAll(s => s.custId == c.id && s.slot == slot);
				cloud.Add(new CloudSave { custId = c.id, slot = slot, clubId = clubId, fileName = Field(form, "filename"), clubName = Field(form, "clubname"),
					logo = Field(form, "logo"), saveDate = Field(form, "savedate"), gameDate = Field(form, "gamedate"), data = data });
				return Success();
			case "uploadticketsave":
				if (c.ticket == null || Field(form, "ticketid") != c.ticket.id.ToString() || !files.ContainsKey("file") || !int.TryParse(Field(form, "slot"), out slot))
					return Fail("noticket");
				c.ticket.files[slot] = files["file"];
				return Success();
			case "getcloudmeta":
				List<CloudSave> mine = cloud.FindAll(s => s.custId == c.id);
				mine.Sort((a, b) => a.slot.CompareTo(b.slot));
				JsonArray slots = new JsonArray();
				foreach (CloudSave s in mine)
					slots.Add(new JsonObject { ["SlotNum"] = s.slot.ToString(), ["ClubID"] = s.clubId.ToString(), ["SaveDate"] = s.saveDate, ["GameDate"] = s.gameDate,
						["ClubName"] = s.clubName, ["LogoFilename"] = s.logo });
				return new JsonObject { ["Slots"] = slots };
			case "deleteCloudSlot":
				if (!int.TryParse(Field(form, "slotnum"), out slot)) return Fail("noslot");
				return cloud.RemoveAll(s => s.custId == c.id && s.slot == slot) > 0 ? Success() : Fail("noslot");
			case "reportSaveError":
				c.saveErrors.Add(Field(form, "errormsg"));
				return Success();
			case "boughtSpecialOffer":
				c.offerBought = true;
				return Success();
			case "sync":
				string product = Field(form, "productname");
				int cost;
				if ((product != "signplayer" && product != "playerspotlight") || !int.TryParse(Field(form, "credits"), out cost) || cost <= 0 || c.credits < cost)
					return new JsonObject { ["success"] = "false", ["balance"] = c.credits.ToString() };
				c.credits -= cost;
				JsonObject posted = new JsonObject();
				foreach (KeyValuePair<string, string> field in form)
					if (field.Key != "action") posted[field.Key] = field.Value;
				return new JsonObject { ["success"] = "true", ["balance"] = c.credits.ToString(), ["posted"] = posted };
		}
		return null;
	}

	// What StartBackendSyncCallback reads; without a signed-in customer only the general part.
	static JsonObject SyncReply(Customer c, long now)
	{
		JsonArray prices = new JsonArray();
		for (int i = 0; i < 9; i++) prices.Add(productPrices[i]);
		JsonObject reply = new JsonObject
		{
			["st"] = now.ToString(),
			["numSupportMsgs"] = (c == null ? 0 : Unanswered(c)).ToString(),
			["settings"] = new JsonObject { ["ShowInterstitial"] = "0" },
			["ShopPricesData"] = new JsonObject { ["currencyCode"] = "CNY", ["prices"] = prices }
		};
		if (c != null)
			reply["CustomerSPData"] = new JsonObject
			{
				["FreePackDate"] = c.freePackDate.ToString(),
				["CustomerID"] = c.id.ToString(),
				["PlatformUserID"] = c.platformId,
				["PlatformUserName"] = c.platformUser,
				["Language"] = c.language,
				["Registered"] = c.registered.ToString(DateFormat, CultureInfo.InvariantCulture),
				["NumSaveSlots"] = c.saveSlots.ToString(),
				["FacebookID"] = "",
				["SpecialOfferTimestamp"] = c.offerBought ? "0000-00-00 00:00:00" : c.registered.ToString(DateFormat, CultureInfo.InvariantCulture),
				["DataPackName"] = c.dataPackName,
				["DataPackID"] = c.dataPackId.ToString(),
				["CountryCode"] = c.country,
				["DataPackChanged"] = c.dataPackChanged.ToString(),
				["Credits"] = c.credits.ToString(),
				["ManagerName"] = c.managerName
			};
		return reply;
	}

	// Support replies after the customer's last message.
	static int Unanswered(Customer c)
	{
		int n = 0;
		if (c.ticket != null)
			for (int i = c.ticket.messages.Count - 1; i >= 0 && !c.ticket.messages[i].Item1; i--) n++;
		return n;
	}

	// Read by JsonUtility, so the numbers and flags are JSON numbers and booleans.
	static JsonObject TicketJson(Ticket t)
	{
		JsonArray messages = new JsonArray();
		foreach (Tuple<bool, string, long> m in t.messages)
			messages.Add(new JsonObject { ["isCust"] = m.Item1, ["message"] = m.Item2, ["timestamp"] = (int)m.Item3 });
		int last = t.messages.Count == 0 ? 0 : (int)t.messages[t.messages.Count - 1].Item3;
		return new JsonObject { ["messages"] = messages, ["debug"] = t.files.Count > 0 ? 1 : 0, ["ticketID"] = t.id, ["lastMessageTime"] = last, ["status"] = 0 };	// no one closes a ticket here
	}

	static string Country(string language)
	{
		switch (language)
		{
			case "German": return "DE";
			case "French": return "FR";
			case "Spanish": return "ES";
			case "Italian": return "IT";
			case "Japanese": return "JP";
			default: return "CN";
		}
	}

	static Customer FindById(string id)
	{
		foreach (Customer c in customers.Values)
			if (c.id.ToString() == id) return c;
		return null;
	}

	static string Field(Dictionary<string, string> form, string key)
	{
		string value;
		return form.TryGetValue(key, out value) && value != null ? value : "";
	}

	static JsonObject Success() { return new JsonObject { ["success"] = "true" }; }
	static JsonObject Fail(string error) { return new JsonObject { ["success"] = "false", ["error"] = error }; }

	// A url-encoded form, or multipart/form-data whose file parts go to files.
	static void ReadForm(HttpListenerRequest request, Dictionary<string, string> form, Dictionary<string, byte[]> files)
	{
		MemoryStream ms = new MemoryStream();
		request.InputStream.CopyTo(ms);
		byte[] body = ms.ToArray();
		string type = request.ContentType ?? "";
		if (!type.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
		{
			NameValueCollection fields = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body));
			foreach (string key in fields.AllKeys)
				if (key != null) form[key] = fields[key];
			return;
		}
		string boundary = MediaTypeHeaderValue.Parse(type).Parameters.First(p => p.Name == "boundary").Value.Trim('"');
		byte[] marker = Encoding.ASCII.GetBytes("--" + boundary);
		byte[] blank = Encoding.ASCII.GetBytes("\r\n\r\n");
		for (int at = IndexOf(body, marker, 0); at >= 0;)
		{
			int start = at + marker.Length + 2;
			int next = IndexOf(body, marker, start);
			int headEnd = IndexOf(body, blank, start);
			if (next < 0 || headEnd < 0 || headEnd > next) break;
			ContentDispositionHeaderValue disposition = null;
			foreach (string line in Encoding.UTF8.GetString(body, start, headEnd - start).Split("\r\n"))
				if (line.StartsWith("Content-Disposition:", StringComparison.OrdinalIgnoreCase))
					disposition = ContentDispositionHeaderValue.Parse(line.Substring(20).Trim());
			byte[] data = body.AsSpan(headEnd + 4, next - 2 - (headEnd + 4)).ToArray();
			if (disposition != null)
			{
				string name = disposition.Name.Trim('"');
				if (disposition.FileName != null || disposition.FileNameStar != null) files[name] = data;
				else form[name] = Encoding.UTF8.GetString(data);
			}
			at = next;
		}
	}

	static int IndexOf(byte[] hay, byte[] needle, int from)
	{
		return from > hay.Length ? -1 : hay.AsSpan(from).IndexOf(needle) is int i && i >= 0 ? i + from : -1;
	}

	static void Reply(HttpListenerContext context, int status, byte[] body, string type)
	{
		context.Response.StatusCode = status;
		context.Response.ContentType = type;
		context.Response.ContentLength64 = body.Length;
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}
}
