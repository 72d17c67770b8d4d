// Stand-in for the game's SOAP web service, on 127.0.0.1 only. It answers every service that the
// game's ConnectionServer calls, in the reply formats that SoapService parses ("400" done, "0"
// failed, 401 and up the message codes, a negative number a ban in seconds, "id/nick/fbflag",
// "c0/c1/..."), computed from its own data kept in memory: users, their characters, codes, swaps,
// play times, competitive rooms and results. Redeemable codes, bans and the results it ranks from its
// start come from its data folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;

namespace GameServer
{
	public sealed class WebService : HttpStandIn
	{
		const string Done = "400", Failed = "0";
		const string NotLoggedIn = "404", EmailInUse = "402", NicknameInUse = "403", FacebookInUse = "405", NotRegistered = "408",
			InvalidCode = "409", NotOwned = "410", WithYourself = "412", MatchNotFound = "413", FriendHasNotEntered = "417";
		/// <summary>The characters every new account owns, as the game gives them for free.</summary>
		static readonly int[] FreeCharacters = { 11, 28, 23, 5, 31, 12 };
		const int Characters = 32, PlayTimes = 60;
		/// <summary>The client shows a ranking score multiplied by this.</summary>
		const float RankingScale = 3333f;

		class User
		{
			public int Id;
			public string Nick, Email, Password, FacebookId;
			public int[] Characters = new int[WebService.Characters];
			public int[] Times = new int[PlayTimes];
		}

		class SwapCode
		{
			public string Code;
			public User Owner, InsertedBy;
			public int Character;
			public bool Confirmed, Done;
			public DateTime Expires;
		}

		class Room { public string Date; public int Host, Client, Game; public bool Scored; }

		readonly object gate = new object();
		readonly List<User> users = new List<User>();
		readonly Dictionary<string, int> redeemCodes = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, DateTime> bans = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);
		readonly List<SwapCode> swaps = new List<SwapCode>();
		readonly List<Room> rooms = new List<Room>();
		/// <summary>Per game, each user's scores.</summary>
		readonly List<Tuple<int, int, int>> results = new List<Tuple<int, int, int>>();
		readonly Random random = new Random();

		/// <summary>Starts the service on 127.0.0.1 (port 0: a free one), with the codes and bans of the data folder.</summary>
		public static WebService Start(string dataFolder, int port = 0)
		{
			WebService service = new WebService();
			foreach (string[] row in Rows(Path.Combine(dataFolder, "codes.txt"))) service.redeemCodes[row[0]] = int.Parse(row[1]);
			foreach (string[] row in Rows(Path.Combine(dataFolder, "bans.txt"))) service.bans[row[0]] = DateTime.UtcNow.AddSeconds(int.Parse(row[1]));
			foreach (string[] row in Rows(Path.Combine(dataFolder, "ranking.txt")))
			{
				User player = service.users.FirstOrDefault(u => Same(u.Nick, row[0]));
				if (player == null) service.users.Add(player = new User { Id = service.users.Count + 1, Nick = row[0], Email = row[0] + "@ranking" });
				service.results.Add(Tuple.Create(int.Parse(row[1]), player.Id, int.Parse(row[2])));
			}
			service.Listen(port);
			return service;
		}

		/// <summary>The address the game's SoapObject posts to.</summary>
		public string Url { get { return Address + "SoccerSquadService.asmx"; } }

		internal static IEnumerable<string[]> Rows(string file)
		{
			if (!File.Exists(file)) yield break;
			foreach (string line in File.ReadAllLines(file))
				if (line.Trim().Length > 0 && !line.StartsWith("#")) yield return line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		}

		protected override int Handle(string path, string body, out byte[] reply, out string contentType)
		{
			XElement call = XDocument.Parse(body).Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
			Dictionary<string, string> args = call.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value);
			string result;
			lock (gate) result = Call(call.Name.LocalName, args);
			string ns = call.Name.NamespaceName, service = call.Name.LocalName;
			reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
				+ "<" + service + "Response xmlns=\"" + ns + "\"><" + service + "Result>" + SecurityElement.Escape(result) + "</" + service + "Result></" + service + "Response></soap:Body></soap:Envelope>");
			contentType = "text/xml; charset=utf-8";
			return 200;
		}

		string Call(string service, Dictionary<string, string> a)
		{
			Func<string, int> number = key => int.Parse(a[key], CultureInfo.InvariantCulture);
			switch (service)
			{
				case "RegisterUser": return Register(a["nickname"], a["email"], a["password"]);
				case "LoginNick": return Login(users.FirstOrDefault(u => Same(u.Nick, a["nickname"])), a["password"]);
				case "LoginEmail": return Login(users.FirstOrDefault(u => Same(u.Email, a["email"])), a["password"]);
				case "LoginFacebook":
					User fb = users.FirstOrDefault(u => u.FacebookId != null && u.FacebookId == a["facebook_id"]);
					return fb != null ? fb.Id.ToString() : Failed;
				case "RegisterBindFacebookToAccount": return BindFacebook(UserById(number("ID_user")), a["facebook_id"]);
				case "RequestCharacters":
					User owner = UserById(number("id_user"));
					return owner != null ? string.Join("/", owner.Characters) : Failed;
				case "SendTimes": return SendTimes(UserById(number("ID_user")), a);
				case "CodeRedeem": return Redeem(UserById(number("ID_user")), a["code"]);
				case "ChangeCodeGet": return SwapCodeFor(UserById(number("ID_user")), number("id_character"));
				case "ChangeCodeInsert": return InsertSwapCode(UserById(number("ID_user")), a["private_code"]);
				case "ChangeCodeConfirmateExchange": return ConfirmSwap(UserById(number("ID_user")), a["private_code"]);
				case "CodeCheckChange": return SwapStatus(UserById(number("ID_user")), a["code"]);
				case "RequestRanking": return Ranking(UserById(number("id_user")), number("GameNumber"), number("TypeRanking"));
				case "CompetitiveRoomCreate": return CreateRoom(number("ID_user"), number("ID_Otheruser"), number("game_type"));
				case "CompetitiveRoomConfirm":
					return FindRoom(number("ID_user"), number("ID_Otheruser"), number("game_type"), a["date"]) != null ? Done : MatchNotFound;
				case "CompetitiveRoomHostSendResult":
				case "CompetitiveRoomClientSendResult":
					return RoomResult(FindRoom(number("ID_user_host"), number("ID_user_client"), number("game_type"), a["date"]), number("host_score"), number("client_score"));
				// An unknown service gives a plain-text 500 reply through HttpStandIn's catch,
				// where an ASMX service answers with a SOAP fault envelope.
				default: throw new ArgumentException("no service " + service);
			}
		}

		static bool Same(string x, string y) { return string.Equals(x, y, StringComparison.OrdinalIgnoreCase); }
		User UserById(int id) { return users.FirstOrDefault(u => u.Id == id); }

		string Register(string nick, string email, string password)
		{
			if (users.Any(u => Same(u.Nick, nick))) return NicknameInUse;
			if (users.Any(u => Same(u.Email, email))) return EmailInUse;
			User user = new User { Id = users.Count + 1, Nick = nick, Email = email, Password = password };
			foreach (int c in FreeCharacters) user.Characters[c] = 1;
			users.Add(user);
			return Done;
		}

		string Login(User user, string password)
		{
			if (user == null || user.Password != password) return NotRegistered;
			if (bans.TryGetValue(user.Nick, out DateTime until) && until > DateTime.UtcNow)
				return (-(int)Math.Ceiling((until - DateTime.UtcNow).TotalSeconds)).ToString();
			return user.Id + "/" + user.Nick + "/" + (user.FacebookId != null ? "1" : "0");
		}

		string BindFacebook(User user, string facebookId)
		{
			if (user == null) return NotLoggedIn;
			if (users.Any(u => u != user && u.FacebookId == facebookId)) return FacebookInUse;
			user.FacebookId = facebookId;
			return Done;
		}

		string SendTimes(User user, Dictionary<string, string> a)
		{
			if (user == null) return NotLoggedIn;
			string[] counters = a.Keys.Where(k => k != "ID_user").ToArray();
			for (int i = 0; i < counters.Length && i < PlayTimes; i++) user.Times[i] += int.Parse(a[counters[i]], CultureInfo.InvariantCulture);
			return Done;
		}

		string Redeem(User user, string code)
		{
			if (user == null) return NotLoggedIn;
			if (!redeemCodes.TryGetValue(code, out int character)) return InvalidCode;
			redeemCodes.Remove(code);
			user.Characters[character]++;
			return character.ToString();
		}

		SwapCode LiveSwap(string code)
		{
			return swaps.FirstOrDefault(s => Same(s.Code, code) && !s.Done && s.Expires > DateTime.UtcNow);
		}

		string SwapCodeFor(User user, int character)
		{
			if (user == null) return NotLoggedIn;
			if (character < 0 || character >= Characters || user.Characters[character] < 1) return NotOwned;
			const string letters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
			string code;
			do code = new string(Enumerable.Range(0, 8).Select(_ => letters[random.Next(letters.Length)]).ToArray());
			while (swaps.Any(s => s.Code == code));
			swaps.Add(new SwapCode { Code = code, Owner = user, Character = character, Expires = DateTime.UtcNow.AddMinutes(10) });
			return code;
		}

		string InsertSwapCode(User user, string code)
		{
			if (user == null) return NotLoggedIn;
			SwapCode swap = LiveSwap(code);
			if (swap == null) return InvalidCode;
			if (swap.Owner == user) return WithYourself;
			swap.InsertedBy = user;
			return swap.Character.ToString();
		}

		/// <summary>
		/// Each player offers a character with a code of their own and enters the friend's code. The
		/// first to confirm waits (400); the second confirm swaps both characters and answers with
		/// the character it receives, and the first learns it from CodeCheckChange (2).
		/// </summary>
		string ConfirmSwap(User user, string code)
		{
			if (user == null) return NotLoggedIn;
			SwapCode mine = LiveSwap(code);
			if (mine == null || mine.Owner != user) return InvalidCode;
			SwapCode theirs = mine.InsertedBy == null ? null : swaps.FirstOrDefault(s => s.Owner == mine.InsertedBy && s.InsertedBy == user && LiveSwap(s.Code) == s);
			if (theirs == null || !theirs.Confirmed)
			{
				if (mine.InsertedBy == null) return FriendHasNotEntered;
				mine.Confirmed = true;
				return Done;
			}
			if (user.Characters[mine.Character] < 1 || theirs.Owner.Characters[theirs.Character] < 1) return NotOwned;
			user.Characters[mine.Character]--;
			user.Characters[theirs.Character]++;
			theirs.Owner.Characters[theirs.Character]--;
			theirs.Owner.Characters[mine.Character]++;
			mine.Done = theirs.Done = true;
			return theirs.Character.ToString();
		}

		/// <summary>0: the code is gone (unknown, expired or cancelled), 1: waiting, 2: swapped.</summary>
		string SwapStatus(User user, string code)
		{
			SwapCode swap = swaps.FirstOrDefault(s => Same(s.Code, code) && s.Owner == user);
			if (swap == null) return "0";
			if (swap.Done) return "2";
			return swap.Expires > DateTime.UtcNow ? "1" : "0";
		}

		string CreateRoom(int host, int client, int game)
		{
			if (UserById(host) == null || UserById(client) == null) return NotLoggedIn;
			Room room = new Room { Host = host, Client = client, Game = game, Date = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) };
			rooms.Add(room);
			return room.Date;
		}

		Room FindRoom(int host, int client, int game, string date)
		{
			return rooms.FirstOrDefault(r => r.Host == host && r.Client == client && r.Game == game && r.Date == date);
		}

		/// <summary>Both sides send the same two scores; the room's result counts once.</summary>
		string RoomResult(Room room, int hostScore, int clientScore)
		{
			if (room == null) return MatchNotFound;
			if (!room.Scored)
			{
				room.Scored = true;
				results.Add(Tuple.Create(room.Game, room.Host, hostScore));
				results.Add(Tuple.Create(room.Game, room.Client, clientScore));
			}
			return Done;
		}

		/// <summary>Players by their best score in the game. Type 0: the top ten as "nick/score"; type 1: all as "position/nick/score".</summary>
		string Ranking(User user, int game, int type)
		{
			var ranked = results.Where(r => r.Item1 == game).GroupBy(r => r.Item2)
				.Select(g => new { User = UserById(g.Key), Best = g.Max(r => r.Item3) })
				.Where(r => r.User != null).OrderByDescending(r => r.Best).ThenBy(r => r.User.Nick).ToList();
			if (ranked.Count == 0) return Failed;
			// The client multiplies by RankingScale and truncates, so the score goes up half a point.
			Func<int, string> score = best => ((best + 0.5f) / RankingScale).ToString("0.########", CultureInfo.InvariantCulture);
			if (type == 0) return string.Join("/", ranked.Take(10).Select(r => r.User.Nick + "/" + score(r.Best)));
			return string.Join("/", ranked.Select((r, i) => (i + 1) + "/" + r.User.Nick + "/" + score(r.Best)));
		}
	}
}
