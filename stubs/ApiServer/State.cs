// Stand-in for the app's server: the in-memory state behind it, seeded from a data file. Every
// reply is computed from this state and the request.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace ApiServer
{
    public class User
    {
        public int id;
        public string username, password, phone, full_name, id_card, type, recommend_code, cash_out_password;
        public int pid;
        public decimal balance, income;
        public string token, superseded;
        public string created_at;
    }

    public class Fund
    {
        public int id, user_id, from_user;
        public string type, status;
        public decimal money;
        public DateTime created_at;
    }

    public class Account
    {
        public int id, user_id;
        public string name, account, type, bank_name, created_at, updated_at;
    }

    public class State
    {
        public readonly Dictionary<string, JsonElement> settings = new Dictionary<string, JsonElement>();
        public readonly List<JsonElement> ads = new List<JsonElement>();
        public readonly List<JsonElement> notices = new List<JsonElement>();
        public readonly Dictionary<string, string> articles = new Dictionary<string, string>();
        public readonly List<User> users = new List<User>();
        public readonly List<Fund> funds = new List<Fund>();
        public readonly List<Account> accounts = new List<Account>();
        public readonly List<string[]> feedback = new List<string[]>();
        /// <summary>
        /// The last SMS code sent to each phone: the SMS gateway's stand-in.
        /// </summary>
        public readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        readonly Random random = new Random();

        public State(string dataFile)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(dataFile)))
            {
                JsonElement root = doc.RootElement.Clone();
                foreach (JsonProperty p in root.GetProperty("settings").EnumerateObject())
                {
                    settings[p.Name] = p.Value;
                }
                ads.AddRange(root.GetProperty("ads").EnumerateArray());
                notices.AddRange(root.GetProperty("notices").EnumerateArray());
                foreach (JsonProperty p in root.GetProperty("articles").EnumerateObject())
                {
                    articles[p.Name] = p.Value.GetString();
                }
                foreach (JsonElement u in root.GetProperty("users").EnumerateArray())
                {
                    User user = AddUser(u.GetProperty("username").GetString(), u.GetProperty("password").GetString(), u.GetProperty("phone").GetString(), u.GetProperty("full_name").GetString(), u.GetProperty("id_card").GetString(), u.GetProperty("type").GetString(), 0);
                    user.recommend_code = u.GetProperty("recommend_code").GetString();
                    user.balance = user.income = decimal.Parse(u.GetProperty("balance").GetString(), CultureInfo.InvariantCulture);
                }
            }
        }

        public string Setting(string name)
        {
            return settings[name].ToString();
        }

        public int PageSize
        {
            get { return settings["page_size"].GetInt32(); }
        }

        public static string Money(decimal value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        public static string Stamp(DateTime time)
        {
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public User AddUser(string username, string password, string phone, string fullName, string idCard, string type, int pid)
        {
            User user = new User
            {
                id = users.Count + 1, username = username, password = password, phone = phone, full_name = fullName,
                id_card = idCard, type = type, pid = pid, created_at = Stamp(DateTime.Now),
                recommend_code = "R" + (users.Count + 1).ToString("D5", CultureInfo.InvariantCulture)
            };
            users.Add(user);
            return user;
        }

        public void SendCode(string phone)
        {
            string code = random.Next(0, 1000000).ToString("D6", CultureInfo.InvariantCulture);
            codes[phone] = code;
            Console.WriteLine("[SMS] " + phone + ": " + code);
        }

        public bool CodeFits(string phone, string code)
        {
            return !string.IsNullOrEmpty(phone) && codes.TryGetValue(phone, out string sent) && sent == code;
        }

        public string Login(User user)
        {
            user.superseded = user.token;
            user.token = Guid.NewGuid().ToString("N");
            return user.token;
        }

        /// <summary>
        /// Records a fund movement: status "0" adds money to the balance and the income, "1" takes
        /// it off the balance.
        /// </summary>
        public Fund AddFund(User user, string type, string status, decimal money, int fromUser)
        {
            Fund fund = new Fund { id = funds.Count + 1, user_id = user.id, type = type, status = status, money = money, from_user = fromUser, created_at = DateTime.Now };
            funds.Add(fund);
            if (status == "0")
            {
                user.balance += money;
                user.income += money;
            }
            else
            {
                user.balance -= money;
            }
            return fund;
        }

        public IEnumerable<Fund> FundsOf(User user, string type)
        {
            return funds.Where(f => f.user_id == user.id && (type == null || f.type == type)).OrderByDescending(f => f.id);
        }

        public int AdsToday(User user)
        {
            return funds.Count(f => f.user_id == user.id && f.type == "1" && f.created_at.Date == DateTime.Today);
        }

        /// <summary>
        /// Credits an ad to user and the referrer's share to its referrer; false past the daily
        /// limit.
        /// </summary>
        public bool CreditAd(User user, decimal money)
        {
            if (AdsToday(user) >= settings["ad_daily_limit"].GetInt32())
            {
                return false;
            }
            AddFund(user, "1", "0", money, 0);
            User referrer = users.FirstOrDefault(u => u.id == user.pid);
            if (referrer != null)
            {
                decimal share = Math.Round(money * decimal.Parse(Setting("recommend_share"), CultureInfo.InvariantCulture), 2);
                AddFund(referrer, "2", "0", share, user.id);
            }
            return true;
        }

        public string Alias(int userId)
        {
            string name = users.First(u => u.id == userId).username;
            return name.Length <= 2 ? name + "***" : name.Substring(0, 2) + "***" + name.Substring(name.Length - 1);
        }
    }
}
