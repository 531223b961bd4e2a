// Stand-in for the app's server at http://api.service.example and for the file host
// www.app-host.example: an ASP.NET Core minimal API on Kestrel at 127.0.0.1. It answers by path
// whatever host a request names, so the app reaches it through http_proxy.
// Alone: dotnet run --project stubs/ApiServer -- PORT [DATA_FILE] [STATIC_FOLDER]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ApiServer
{
    public class Server
    {
        static readonly JsonSerializerOptions json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, IncludeFields = true };
        WebApplication app;

        public State State { get; private set; }
        public string StaticFolder { get; set; }
        public int Port { get; private set; }

        public static void Main(string[] args)
        {
            string here = AppContext.BaseDirectory;
            Server server = Start(int.Parse(args[0], CultureInfo.InvariantCulture), args.Length > 1 ? args[1] : Path.Combine(here, "seed.json"), args.Length > 2 ? args[2] : Path.Combine(here, "www"));
            Console.WriteLine("ApiServer on http://127.0.0.1:" + server.Port);
            server.app.WaitForShutdown();
        }

        /// <summary>
        /// Starts the server on 127.0.0.1:port (0 takes a free port) with its state seeded from
        /// dataFile; other hosts' files come from staticFolder.
        /// </summary>
        public static Server Start(int port, string dataFile, string staticFolder)
        {
            Server server = new Server { State = new State(dataFile), StaticFolder = staticFolder };
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            server.app = builder.Build();
            server.app.Run(server.Handle);
            server.app.StartAsync().GetAwaiter().GetResult();
            server.Port = new Uri(server.app.Urls.First()).Port;
            return server;
        }

        public void Stop()
        {
            app.StopAsync().GetAwaiter().GetResult();
        }

        async Task Handle(HttpContext context)
        {
            HttpRequest request = context.Request;
            string path = request.Path.Value ?? "/";
            if (!path.StartsWith("/api/"))
            {
                string file = Path.Combine(StaticFolder, path.TrimStart('/'));
                if (!File.Exists(file))
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                await context.Response.SendFileAsync(file);
                return;
            }
            Dictionary<string, string> form = new Dictionary<string, string>();
            if (request.HasFormContentType)
            {
                foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> field in await request.ReadFormAsync())
                {
                    form[field.Key] = field.Value.ToString();
                }
            }
            foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> field in request.Query)
            {
                form[field.Key] = field.Value.ToString();
            }
            int code = 200;
            object reply;
            lock (State)
            {
                reply = Answer(request.Method + " " + path, form, request.Headers.Authorization.ToString(), ref code);
            }
            context.Response.StatusCode = code;
            context.Response.ContentType = "application/json; charset=utf-8";
            await context.Response.WriteAsync(JsonSerializer.Serialize(reply, json));
        }

        static object Ok(string message, object data = null)
        {
            return data == null ? new { status = 200, message } : (object)new { status = 200, message, data };
        }

        static object Fail(string message)
        {
            return new { status = -1, message };
        }

        object Answer(string route, Dictionary<string, string> f, string authorization, ref int code)
        {
            string Get(string key)
            {
                return f.TryGetValue(key, out string v) ? v : "";
            }
            switch (route)
            {
                case "POST /api/send-sms":
                    if (Get("phone").Length == 0)
                    {
                        return Fail("手机号不能为空");
                    }
                    State.SendCode(Get("phone"));
                    return Ok("验证码发送成功,请注意查收");
                case "POST /api/register":
                    return Register(Get("phone"), Get("code"), Get("username"), Get("full_name"), Get("id_card"), Get("recommend_code"), Get("password"));
                case "POST /api/login":
                    User found = State.users.FirstOrDefault(u => u.username == Get("username") && u.password == Get("password"));
                    if (found == null || Get("password").Length == 0)
                    {
                        return Fail("用户名或密码错误");
                    }
                    return Ok("登录成功", new { token = State.Login(found), expire = "7200", found.type });
                case "GET /api/version":
                    return new { status = "200", message = "获取成功", data = new { download = State.Setting("download"), version = State.Setting("version") } };
                case "POST /api/forget-password":
                    User named = State.users.FirstOrDefault(u => u.username == Get("username"));
                    if (named == null || named.phone != Get("phone"))
                    {
                        return Fail("用户名与手机号不符");
                    }
                    if (!State.CodeFits(Get("phone"), Get("code")))
                    {
                        return Fail("验证码错误");
                    }
                    if (Get("password").Length == 0)
                    {
                        return Fail("新密码不能为空");
                    }
                    named.password = Get("password");
                    return Ok("密码找回成功");
            }
            string token = authorization.StartsWith("Bearer ") ? authorization.Substring(7) : "";
            User user = State.users.FirstOrDefault(u => u.token != null && u.token == token);
            if (user == null)
            {
                code = 401;
                bool superseded = token.Length > 0 && State.users.Any(u => u.superseded == token);
                return new { status = 401, message = superseded ? "账号已在其他设备登录" : "请先登录" };
            }
            return Member(route, user, Get, ref code);
        }

        object Register(string phone, string smsCode, string username, string fullName, string idCard, string recommendCode, string password)
        {
            if (!State.CodeFits(phone, smsCode))
            {
                return Fail("验证码错误");
            }
            if (username.Length == 0 || password.Length == 0)
            {
                return Fail("用户名和密码不能为空");
            }
            if (State.users.Any(u => u.username == username))
            {
                return Fail("用户名已存在");
            }
            User referrer = State.users.FirstOrDefault(u => u.recommend_code == recommendCode);
            if (recommendCode.Length > 0 && referrer == null)
            {
                return Fail("推荐码不存在");
            }
            State.AddUser(username, password, phone, fullName, idCard, "0", referrer == null ? 0 : referrer.id);
            return Ok("注册成功");
        }

        object Member(string route, User user, Func<string, string> get, ref int code)
        {
            int page = int.TryParse(get("page"), out int p) && p > 0 ? p : 1;
            switch (route)
            {
                case "GET /api/is_online":
                    return Ok("在线");
                case "GET /api/logout":
                    user.token = null;
                    return Ok("退出成功");
                case "GET /api/user-info":
                    return Ok("获取成功", UserInfo(user));
                case "GET /api/ad":
                    bool full = State.AdsToday(user) >= State.settings["ad_daily_limit"].GetInt32();
                    return new { status = full ? -1 : 200, message = full ? "今日收益已满,明天再来" : "获取成功", data = State.ads.Select(Ad) };
                case "POST /api/ad":
                    JsonElement ad = State.ads.FirstOrDefault(a => a.GetProperty("id").ToString() == get("ad_id"));
                    if (ad.ValueKind == JsonValueKind.Undefined)
                    {
                        return Fail("广告不存在");
                    }
                    if (!State.CreditAd(user, decimal.Parse(ad.GetProperty("money").GetString(), CultureInfo.InvariantCulture)))
                    {
                        return Fail("今日收益已满");
                    }
                    return Ok("浏览成功,收益已到账");
                case "GET /api/fund-details":
                    string type = get("type").Length > 0 ? get("type") : null;
                    return Ok("获取成功", Page(State.FundsOf(user, type), page, x => new { id = x.id.ToString(), x.type, money = State.Money(x.money), x.status, username = x.from_user > 0 ? State.Alias(x.from_user) : user.username, created_at = State.Stamp(x.created_at) }));
                case "GET /api/team":
                    return Ok("获取成功", Page(State.users.Where(u => u.pid == user.id).OrderByDescending(u => u.id), page, u => new { id = u.id.ToString(), username_alias = State.Alias(u.id), pid_money = State.Money(State.FundsOf(user, "2").Where(x => x.from_user == u.id).Sum(x => x.money)), u.created_at }));
                case "GET /api/team/details":
                    return Ok("获取成功", Page(State.FundsOf(user, "2"), page, x => new { id = x.id.ToString(), username_alias = State.Alias(x.from_user), money = State.Money(x.money), created_at = State.Stamp(x.created_at) }));
                case "GET /api/notice":
                    return Ok("获取成功", State.notices.Skip((page - 1) * State.PageSize).Take(State.PageSize).Select((n, i) => new { id = ((page - 1) * State.PageSize + i + 1).ToString(), title = n.GetProperty("title").GetString(), content = n.GetProperty("content").GetString(), created_at = n.GetProperty("created_at").GetString(), date = n.GetProperty("created_at").GetString().Substring(0, 10) }));
                case "GET /api/article":
                    return State.articles.TryGetValue(get("id"), out string text) ? Ok("获取成功", text) : Fail("文章不存在");
                case "POST /api/feedback-add":
                    if (get("content").Length == 0)
                    {
                        return Fail("内容不能为空");
                    }
                    State.feedback.Add(new[] { user.id.ToString(), get("content"), State.Stamp(DateTime.Now) });
                    return Ok("提交成功");
                case "GET /api/feedback":
                    return Ok("获取成功", State.feedback.Where(x => x[0] == user.id.ToString()).Select(x => x[1] + " " + x[2]));
                case "POST /api/save-cash-out-password":
                    if (get("cash_out_password").Length == 0)
                    {
                        return Fail("提现密码不能为空");
                    }
                    user.cash_out_password = get("cash_out_password");
                    return Ok("提现密码设置成功");
                case "POST /api/modify/cash-out-password":
                case "POST /api/modify/password":
                    string value = route.EndsWith("cash-out-password") ? get("cash_out_password") : get("password");
                    if (get("phone") != user.phone)
                    {
                        return Fail("手机号与账号不符");
                    }
                    if (!State.CodeFits(get("phone"), get("code")))
                    {
                        return Fail("验证码错误");
                    }
                    if (value.Length == 0)
                    {
                        return Fail("新密码不能为空");
                    }
                    if (route.EndsWith("cash-out-password"))
                    {
                        user.cash_out_password = value;
                    }
                    else
                    {
                        user.password = value;
                    }
                    return Ok("修改成功");
                case "POST /api/account":
                    return Bind(user, get);
                case "GET /api/account":
                    return Ok("获取成功", State.accounts.Where(a => a.user_id == user.id).Select(a => new { id = a.id.ToString(), user_id = a.user_id.ToString(), a.name, a.type, a.bank_name, a.account, a.created_at, a.updated_at }));
                case "POST /api/cash":
                    return Cash(user, get);
            }
            code = 404;
            return Fail("接口不存在");
        }

        object UserInfo(User user)
        {
            return new
            {
                id = user.id.ToString(), user.username, user.phone, user.full_name, user.id_card,
                total_money = State.Money(user.balance), user.recommend_code,
                money = State.Money(State.FundsOf(user, "1").Where(x => x.created_at.Date == DateTime.Today).Sum(x => x.money)),
                is_cash = string.IsNullOrEmpty(user.cash_out_password) ? "0" : "1",
                is_account = State.accounts.Any(a => a.user_id == user.id) ? "1" : "0",
                user.type, cash_min = State.Setting("cash_min"), amount_money = State.Money(user.income),
                recommend_money = State.Money(State.FundsOf(user, "2").Sum(x => x.money))
            };
        }

        static object Ad(JsonElement a)
        {
            return new { id = a.GetProperty("id").ToString(), name = a.GetProperty("name").GetString(), logo = a.GetProperty("logo").GetString(), type = a.GetProperty("type").ToString(), money = a.GetProperty("money").GetString(), size = a.GetProperty("size").GetString(), time = a.GetProperty("time").ToString(), content = a.GetProperty("content").GetString() };
        }

        object Page<T>(IEnumerable<T> all, int page, Func<T, object> row)
        {
            List<T> items = all.ToList();
            int size = State.PageSize;
            return new
            {
                list = items.Skip((page - 1) * size).Take(size).Select(row),
                page = page.ToString(), limit = size.ToString(), total = items.Count.ToString(),
                pageCount = ((items.Count + size - 1) / size).ToString()
            };
        }

        object Bind(User user, Func<string, string> get)
        {
            string type = get("type");
            if (type != "0" && type != "1")
            {
                return Fail("账户类型错误");
            }
            if (get("name").Length == 0 || get("account").Length == 0)
            {
                return Fail("姓名和账号不能为空");
            }
            if (!State.CodeFits(get("phone"), get("code")))
            {
                return Fail("验证码错误");
            }
            Account bound = State.accounts.FirstOrDefault(a => a.user_id == user.id && a.type == type);
            if (bound == null)
            {
                bound = new Account { id = State.accounts.Count + 1, user_id = user.id, type = type, created_at = State.Stamp(DateTime.Now) };
                State.accounts.Add(bound);
            }
            bound.name = get("name");
            bound.account = get("account");
            bound.bank_name = get("bank_name");
            bound.updated_at = State.Stamp(DateTime.Now);
            return Ok("绑定成功");
        }

        object Cash(User user, Func<string, string> get)
        {
            if (string.IsNullOrEmpty(user.cash_out_password) || user.cash_out_password != get("cash_out_password"))
            {
                return Fail("提现密码错误");
            }
            if (!State.accounts.Any(a => a.user_id == user.id && a.id.ToString() == get("user_account_id")))
            {
                return Fail("提现账户不存在");
            }
            if (!decimal.TryParse(get("money"), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal money) || money < decimal.Parse(State.Setting("cash_min"), CultureInfo.InvariantCulture))
            {
                return Fail("提现金额不得小于" + State.Setting("cash_min"));
            }
            if (money > user.balance)
            {
                return Fail("余额不足");
            }
            State.AddFund(user, "0", "1", money, 0);
            return Ok("提现成功");
        }
    }
}
