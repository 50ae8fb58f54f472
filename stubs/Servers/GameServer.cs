// Stand-in for the studio's game server (ServerMN._url): devices, users, status, rank, mailbox, referral, coupons, notices, receipts, error log.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Servers
{
	public class GameServer : LocalServer
	{
		class User
		{
			public int Index;
			public string UserNo;
			public string Nickname;
			public string Uuid;
			public string Presenter;
			public int EndorsementCount;
			public int Level;
			public long Gold;
		}

		class Reward
		{
			public int Index;
			public User Owner;
			public int RewardCode;
			public int Count;
			public bool Used;
		}

		// the error log the game sent (/log/add)
		public readonly List<string> ErrLog = new List<string>();

		readonly JsonObject _gameData;
		readonly JsonNode _notices;
		readonly JsonArray _coupons;
		readonly JsonArray _gifts;
		readonly HashSet<string> _blackList = new HashSet<string>();
		readonly HashSet<string> _couponUsed = new HashSet<string>();
		readonly Dictionary<string, bool> _devices = new Dictionary<string, bool>();
		readonly List<User> _users = new List<User>();
		readonly List<Reward> _rewards = new List<Reward>();

		public GameServer()
		{
			JsonNode data = JsonNode.Parse(Beside("ServerData.json"));
			_gameData = data["gameData"].AsObject();
			_notices = data["notices"];
			_coupons = data["coupons"].AsArray();
			_gifts = data["rewards"].AsArray();
			foreach (JsonNode uuid in data["blackList"].AsArray())
			{
				_blackList.Add((string)uuid);
			}
		}

		// Black-lists a device: its check answers "asshole".
		public void BlackList(string uuid)
		{
			lock (this)
			{
				_blackList.Add(uuid);
			}
		}

		// Sets the version the server announces (onever, andver): newer than the build's forces an update.
		public void SetVersion(string version)
		{
			lock (this)
			{
				_gameData["onever"] = version;
				_gameData["andver"] = version;
			}
		}

		void Give(User user, int rewardCode, int count)
		{
			_rewards.Add(new Reward { Index = _rewards.Count + 1, Owner = user, RewardCode = rewardCode, Count = count });
		}

		User Find(string index)
		{
			return _users.Find(u => u.Index.ToString() == index);
		}

		static string Result(int result)
		{
			return Json(new { result = result });
		}

		protected override string Answer(string method, string[] p, Dictionary<string, string> form)
		{
			string key = p.Length > 1 ? p[0] + "/" + p[1] : p[0];
			if (p[0] == "rank" && p[1] != "top")
			{
				key = "rank";
			}
			switch (key)
			{
				// GET /info/gameData/list
				case "info/gameData":
					return Json(new { result = 0, list = new[] { _gameData } });

				// GET /device/check/{uuid}
				case "device/check":
				{
					if (_blackList.Contains(p[2]))
					{
						return Json(new { result = "asshole" });
					}
					if (!_devices.ContainsKey(p[2]))
					{
						return Result(991);
					}
					User user = _users.FindLast(u => u.Uuid == p[2]);
					if (user == null)
					{
						return Result(993);
					}
					return Json(new { result = 0, nickname = user.Nickname, userNo = user.UserNo, presenter = user.Presenter, index = user.Index, endorsementCount = user.EndorsementCount });
				}

				// POST /device/add/{uuid}/{1|3}
				case "device/add":
					_devices[p[2]] = true;
					return Result(0);

				// POST /users/add/{uuid}: nickname, Locale
				case "users/add":
				{
					string nickname = form["nickname"];
					if (_users.Exists(u => u.Nickname == nickname))
					{
						return Result(902);
					}
					User user = new User { Index = _users.Count + 1, UserNo = (100000 + _users.Count + 1).ToString(), Nickname = nickname, Uuid = p[2] };
					_users.Add(user);
					_devices[p[2]] = true;
					foreach (JsonNode gift in _gifts)
					{
						Give(user, (int)gift["rewardCode"], (int)gift["count"]);
					}
					return Result(0);
				}

				// POST /users/update/status/{index}/{userNo}: Level, Gold
				case "users/update":
				{
					User user = Find(p[3]);
					if (user == null)
					{
						return Result(1);
					}
					user.Level = int.Parse(form["Level"]);
					user.Gold = long.Parse(form["Gold"]);
					return Result(0);
				}

				// POST /users/presenter/{index}/{userNo}: presenter (a friend's userNo)
				case "users/presenter":
				{
					User user = Find(p[2]);
					User friend = _users.Find(u => u.UserNo == form["presenter"]);
					if (user == null || friend == null)
					{
						return Result(921);
					}
					if (friend == user)
					{
						return Result(922);
					}
					if (user.Presenter != null)
					{
						return Result(923);
					}
					user.Presenter = friend.UserNo;
					friend.EndorsementCount++;
					return Result(0);
				}

				// GET /notification/list
				case "notification/list":
					return Json(new { result = 0, list = _notices });

				// GET /coupon/use/{code}/{index}/{userNo}
				case "coupon/use":
				{
					JsonNode coupon = null;
					foreach (JsonNode c in _coupons)
					{
						if ((string)c["code"] == p[2])
						{
							coupon = c;
						}
					}
					if (coupon == null)
					{
						return Result(921);
					}
					if ((bool?)coupon["used"] == true || !_couponUsed.Add(p[2] + "/" + p[3]))
					{
						return Result(922);
					}
					return Json(new { result = 0, rewardCode = (int)coupon["rewardCode"], count = (int)coupon["count"] });
				}

				// GET /rank/top/100: gold in thousands (the ranking shows it with "K")
				case "rank/top":
				{
					List<User> sorted = new List<User>(_users);
					sorted.Sort((a, b) => a.Gold != b.Gold ? b.Gold.CompareTo(a.Gold) : a.Index.CompareTo(b.Index));
					List<object> list = new List<object>();
					for (int i = 0; i < sorted.Count && i < int.Parse(p[2]); i++)
					{
						list.Add(new { UserID = int.Parse(sorted[i].UserNo), index = sorted[i].Index, Gold = sorted[i].Gold / 1000, Rank = i + 1, Level = sorted[i].Level, nickname = sorted[i].Nickname });
					}
					return Json(new { result = 0, list = list });
				}

				// GET /rank/{index}
				case "rank":
				{
					User user = Find(p[1]);
					if (user == null)
					{
						return Result(1);
					}
					int rank = 1;
					foreach (User u in _users)
					{
						if (u.Gold > user.Gold || (u.Gold == user.Gold && u.Index < user.Index))
						{
							rank++;
						}
					}
					return Json(new { result = 0, rank = rank });
				}

				// GET /reward/list/{index}/{userNo}: a top-level array
				case "reward/list":
				{
					User user = Find(p[2]);
					List<object> list = new List<object>();
					foreach (Reward r in _rewards)
					{
						if (user != null && r.Owner == user)
						{
							list.Add(new { getFlag = r.Used, rewardCode = r.RewardCode, count = r.Count, index = r.Index });
						}
					}
					return Json(list);
				}

				// POST /reward/used/{index}/{userNo}: usedIndex "[n]"
				case "reward/used":
					foreach (int index in JsonSerializer.Deserialize<int[]>(form["usedIndex"]))
					{
						_rewards.Find(r => r.Index == index).Used = true;
					}
					return Result(0);

				// POST /validation/{aos|onestore}/{index}: RawReceipt, pid; 10 = valid
				case "validation/aos":
				case "validation/onestore":
				{
					string receipt;
					form.TryGetValue("RawReceipt", out receipt);
					return Result(Billing.IsIssued(receipt) ? 10 : 20);
				}

				// POST /gm/blacklist/add: inlineRadioOptions=index, inputWord=<index>
				case "gm/blacklist":
				{
					User user = Find(form["inputWord"]);
					Console.WriteLine("[GameServer] black-listed user index " + form["inputWord"]);
					if (user != null)
					{
						_blackList.Add(user.Uuid);
					}
					return Result(0);
				}

				// POST /log/add/{index}/{userNo}: err
				case "log/add":
					ErrLog.Add(form["err"]);
					Console.WriteLine("[GameServer] error log: " + form["err"]);
					return Result(0);
			}
			throw new InvalidOperationException("no such endpoint");
		}
	}
}
