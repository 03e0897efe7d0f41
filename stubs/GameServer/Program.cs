// Stands in for the game's servers, which can't be had: the main HTTP server (MainServerUri: account
// verify, district list, bulletin, guest binding), the update server (ApkServerUri: version.xml, the
// bundle manifest and the bundles) and the district's WebSocket game server (JSON events, see
// src/IxdeZo/ServerManager.cs). One console program on 127.0.0.1, player state kept in memory.
// Usage: dotnet run --project stubs/GameServer -- [port] [--version <VersionName>] [--root <project dir>]
//        [--min-version <versionCode>] [--capacity <heroes online before the login queue>]
//        [--activities <schedule .json>] [--codes <gift codes .json>] [--code CODE=Type:ID:Value[,Type:ID:Value...]]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using LitJson;

namespace GameServer
{
    public static class Program
    {
        public static int Port = 8300;
        public static string Root;
        public static string VersionName;
        public static readonly World World = new World();

        public static int Main(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--version" && i + 1 < args.Length) VersionName = args[++i];
                else if (args[i] == "--root" && i + 1 < args.Length) Root = args[++i];
                else if (args[i] == "--min-version" && i + 1 < args.Length) World.MinVersionCode = int.Parse(args[++i]);
                else if (args[i] == "--capacity" && i + 1 < args.Length) World.WaitingCapacity = int.Parse(args[++i]);
                else if (args[i] == "--activities" && i + 1 < args.Length) World.LoadActivities(args[++i]);
                else if (args[i] == "--codes" && i + 1 < args.Length) World.LoadCodes(args[++i]);
                else if (args[i] == "--code" && i + 1 < args.Length) World.AddCode(args[++i]);
                else if (int.TryParse(args[i], out var p)) Port = p;
            }
            Root = Root ?? FindRoot();
            World.DistrictUrl = "ws://127.0.0.1:" + Port + "/ws";

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            listener.Start();
            Console.WriteLine("GameServer listening on http://127.0.0.1:" + Port + "/ (ws " + World.DistrictUrl + "), version " + CurrentVersion() + ", root " + Root);
            Console.Out.Flush();
            _ = Task.Run(World.PingLoop);
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (HttpListenerException) { break; }
                _ = Task.Run(() => Serve(ctx));
            }
            return 0;
        }

        static string FindRoot()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                var d = new DirectoryInfo(start);
                while (d != null)
                {
                    if (Directory.Exists(Path.Combine(d.FullName, "src")) && Directory.Exists(Path.Combine(d.FullName, "stubs")))
                        return d.FullName;
                    d = d.Parent;
                }
            }
            return Directory.GetCurrentDirectory();
        }

        // --version, else the VersionName the Assets give UniData (read on each request, so edits to the Assets count);
        // not found: 0.0.0 is never newer than the client's numeric version, so no update is ever forced.
        public static string CurrentVersion() => VersionName ?? FindVersionName() ?? "0.0.0";

        // The client compares version.xml with UniData.VersionName, which the Assets set: read it from there.
        static string FindVersionName()
        {
            var dir = Path.Combine(Root, "Assets");
            if (!Directory.Exists(dir)) return null;
            var rx = new Regex("\"VersionName\"\\s*:\\s*\"([^\"]+)\"");
            // the UniData object first: it lives in the 'localdata' bundle / a 'unidata' prefab
            var files = Directory.EnumerateFiles(dir, "*", SearchOption.AllDirectories)
                .OrderBy(f => f.IndexOf("unidata", StringComparison.OrdinalIgnoreCase) >= 0 ? 0 : f.IndexOf("localdata", StringComparison.OrdinalIgnoreCase) >= 0 ? 1 : 2);
            foreach (var f in files)
            {
                try
                {
                    if (new FileInfo(f).Length > 64 << 20) continue;
                    var m = rx.Match(File.ReadAllText(f));
                    if (m.Success) return m.Groups[1].Value;
                }
                catch (IOException) { }
            }
            return null;
        }

        static async Task Serve(HttpListenerContext ctx)
        {
            try
            {
                if (ctx.Request.IsWebSocketRequest)
                {
                    if (ctx.Request.Url.AbsolutePath.TrimEnd('/') != "/ws") { ctx.Response.StatusCode = 404; ctx.Response.Close(); return; }
                    var wsc = await ctx.AcceptWebSocketAsync(null);
                    await new Session(World, wsc.WebSocket).Run();
                    return;
                }
                var form = ReadForm(ctx.Request);
                var (status, type, body) = Http.Handle(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath, form);
                Console.WriteLine("http " + ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " -> " + status);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = body.Length;
                await ctx.Response.OutputStream.WriteAsync(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("serve error: " + ex);
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch { }
            }
        }

        // Fields of a POST (urlencoded or multipart, as HTTPRequest.AddField sends them) and the query string.
        static Dictionary<string, string> ReadForm(HttpListenerRequest req)
        {
            var form = new Dictionary<string, string>();
            foreach (string k in req.QueryString) if (k != null) form[k] = req.QueryString[k];
            if (!req.HasEntityBody) return form;
            string body;
            using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
            var ct = req.ContentType ?? "";
            var bm = Regex.Match(ct, "boundary=\"?([^\";]+)\"?");
            if (ct.StartsWith("multipart/form-data") && bm.Success)
            {
                foreach (var part in body.Split("--" + bm.Groups[1].Value))
                {
                    var sep = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                    if (sep < 0) continue;
                    var nm = Regex.Match(part.Substring(0, sep), "name=\"([^\"]*)\"");
                    if (!nm.Success) continue;
                    var val = part.Substring(sep + 4);
                    if (val.EndsWith("\r\n")) val = val.Substring(0, val.Length - 2);
                    form[nm.Groups[1].Value] = val;
                }
            }
            else if (body.TrimStart().StartsWith("{"))
            {
                var j = JsonMapper.ToObject(body);
                foreach (var k in j.Keys) form[k] = j[k] == null ? null : j[k].IsString ? (string)j[k] : j[k].ToJson();
            }
            else
            {
                var q = HttpUtility.ParseQueryString(body);
                foreach (string k in q) if (k != null) form[k] = q[k];
            }
            return form;
        }
    }

    /// <summary>The HTTP calls of the main server and the update server.</summary>
    public static class Http
    {
        static readonly Encoding Utf8 = new UTF8Encoding(false);

        public static (int, string, byte[]) Handle(string method, string path, Dictionary<string, string> form)
        {
            var w = Program.World;
            string F(string k) => form.TryGetValue(k, out var v) ? v : null;
            var seg = path.Trim('/').Split('/');

            // ApkServerUri: Android/<channel>/version.xml, Android/<channel>/Android (manifest), Android/<channel>/<bundle>
            if (seg.Length >= 3 && seg[0] == "Android")
            {
                var name = string.Join("/", seg, 2, seg.Length - 2);
                if (name == "version.xml")
                    return (200, "text/xml", Utf8.GetBytes(
                        "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Config>\n  <ShowUpdateVersion code=\"" + Program.CurrentVersion() +
                        "\" />\n  <UpdateURL UpdateURL=\"http://127.0.0.1:" + Program.Port + "/apk/none.apk\" />\n</Config>\n"));
                // The bundles are served as the client has them (the engine stand-in's forms: a file <name>, <name>.json,
                // or a folder <name>/ with one file per asset), so the manifest matches the local one: nothing to download.
                var bundle = Bundle(name);
                if (bundle != null) return (200, "application/octet-stream", bundle);
                if (name == "Android")
                    return (200, "application/json", Utf8.GetBytes("{\"name\":\"Android\",\"assets\":{\"AssetBundleManifest\":{\"bundles\":{}}}}"));
                return (404, "text/plain", Utf8.GetBytes("no bundle " + name));
            }

            JsonData res = new JsonData();
            switch (path.TrimEnd('/'))
            {
                case "/district/get-district-list":
                    return Json(w.DistrictList(F("userName") ?? ""));
                case "/bulletin/get-server-bulletin":
                    lock (w) { res["text1"] = w.BulletinText1; res["text2"] = w.BulletinText2; }
                    return Json(res);
                case "/user/binding":
                    {
                        string msg = w.Bind(F("oldUserName"), F("userName"), F("loginType"));
                        res["isSuccess"] = msg == null;
                        res["message"] = msg ?? "";
                        return Json(res);
                    }
                case "/log/send-local-log":
                    lock (w) w.LogUploads.Add(F("userUUID") + ":" + (F("localData") ?? "").Length);
                    res["isSuccess"] = true;
                    return Json(res);
            }
            if (path.StartsWith("/verify/verify-") && path.EndsWith("-account"))
            {
                // The channel SDK's own check can't be had: any non-empty credential is taken as valid.
                string uid = F("uid") ?? F("uId") ?? F("gameID") ?? "";
                string token = F("token") ?? F("sessionId") ?? F("data") ?? "";
                bool ok = token.Length > 0 || uid.Length > 0;
                if (uid.Length == 0 && token.Length > 0) uid = World.Hash(token).Substring(0, 12);
                res["isSuccess"] = ok;
                res["uId"] = uid;
                res["sessionId"] = token.Length > 0 ? token : Guid.NewGuid().ToString("N");
                return Json(res);
            }
            return (404, "text/plain", Utf8.GetBytes("not found"));
        }

        static byte[] Bundle(string name)
        {
            var path = Path.Combine(Program.Root, "Assets", "StreamingAssets", name);
            if (name.Contains("..")) return null;
            if (File.Exists(path)) return File.ReadAllBytes(path);
            if (File.Exists(path + ".json")) return File.ReadAllBytes(path + ".json");
            if (!Directory.Exists(path)) return null;
            // the .json files go in as they are, any other file as a JSON string
            var sb = new StringBuilder("{\"name\":" + JsonSerializer.Serialize(name) + ",\"assets\":{");
            bool first = true;
            foreach (var f in Directory.GetFiles(path).OrderBy(f => f, StringComparer.Ordinal))
            {
                var text = File.ReadAllText(f);
                if (!first) sb.Append(',');
                first = false;
                sb.Append(JsonSerializer.Serialize(Path.GetFileNameWithoutExtension(f))).Append(':')
                  .Append(f.EndsWith(".json") ? text : JsonSerializer.Serialize(text));
            }
            return Utf8.GetBytes(sb.Append("}}").ToString());
        }

        static (int, string, byte[]) Json(JsonData d) => (200, "application/json", Utf8.GetBytes(d.ToJson()));
    }

    /// <summary>One WebSocket connection of a client.</summary>
    public class Session
    {
        public readonly World World;
        readonly WebSocket ws;
        readonly SemaphoreSlim sendLock = new SemaphoreSlim(1, 1);
        public Account Account;
        public Hero Hero;
        public string DeviceId;
        public DateTime LastPong = DateTime.UtcNow;
        public bool Closed;
        public readonly string SpareKey = Guid.NewGuid().ToString("N").Substring(0, 16);   // key/stamp of a failed select: signs nothing

        public Session(World world, WebSocket socket) { World = world; ws = socket; }

        public async Task Run()
        {
            lock (World) World.Sessions.Add(this);
            var buf = new byte[64 * 1024];
            var ms = new MemoryStream();
            try
            {
                while (ws.State == WebSocketState.Open)
                {
                    var r = await ws.ReceiveAsync(new ArraySegment<byte>(buf), CancellationToken.None);
                    if (r.MessageType == WebSocketMessageType.Close) break;
                    ms.Write(buf, 0, r.Count);
                    if (!r.EndOfMessage) continue;
                    var text = Encoding.UTF8.GetString(ms.ToArray());
                    ms.SetLength(0);
                    List<Outgoing> outs;
                    try { outs = World.OnMessage(this, text); }
                    catch (Exception ex) { Console.WriteLine("event error: " + ex); continue; }
                    foreach (var o in outs) await o.Target.Send(o.EventName, o.Data);
                }
            }
            catch (WebSocketException) { }
            catch (Exception ex) { Console.WriteLine("session error: " + ex.Message); }
            finally
            {
                Closed = true;
                lock (World) { World.Sessions.Remove(this); World.OnDisconnect(this); }
                try { if (ws.State == WebSocketState.Open || ws.State == WebSocketState.CloseReceived) await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None); } catch { }
            }
        }

        /// <summary>Sends {eventName, data[, key, stamp][, sign]}: signed with the hero session's key once one is handed out.</summary>
        public async Task Send(string eventName, JsonData data)
        {
            if (Closed) return;
            string env;
            lock (World) env = World.Envelope(this, eventName, data);
            await sendLock.WaitAsync();
            try
            {
                if (ws.State != WebSocketState.Open) return;
                await ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(env)), WebSocketMessageType.Text, true, CancellationToken.None);
                if (eventName != "heartBeat") Console.WriteLine("-> " + eventName + " " + Short(data.ToJson()));
            }
            catch (Exception ex) { Console.WriteLine("send error: " + ex.Message); }
            finally { sendLock.Release(); }
        }

        /// <summary>Closes the connection from the server's side (the client is told by a close frame).</summary>
        public async Task Drop(string reason)
        {
            if (Closed || ws.State != WebSocketState.Open) return;
            Console.WriteLine("closing a session of " + (Hero?.Name ?? "no hero") + ": " + reason);
            await sendLock.WaitAsync();
            try { if (ws.State == WebSocketState.Open) await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, reason, CancellationToken.None); }
            catch (Exception ex) { Console.WriteLine("close error: " + ex.Message); }
            finally { sendLock.Release(); }
        }

        static string Short(string s) => s.Length > 300 ? s.Substring(0, 300) + "..." : s;
    }

    public struct Outgoing
    {
        public Session Target;
        public string EventName;
        public JsonData Data;
        public Outgoing(Session t, string e, JsonData d) { Target = t; EventName = e; Data = d; }
    }
}
