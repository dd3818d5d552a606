// Stand-in for the game's update server: publishes a folder as hot-update files and answers on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using LitJson;
using LuaFramework;

namespace UpdateServer
{
    public class Server
    {
        /// Paths: the published folder, the APK and the stop-state query. Any POST with cmd=version gets the version JSON.
        public const string PublishPath = "/hotres", ApkPath = "/game.apk", StopStatePath = "/stopstate";

        HttpListener listener;
        string root, version;

        /// The version answer's error_code and force_update (settable while running).
        public int ErrorCode;
        public string ForceUpdate = "1";
        /// The stop-state answer's message; null while the server runs.
        public string StopMessage;

        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port; } }
        public string PublishUrl { get { return Url + PublishPath; } }
        public string ApkUrl { get { return Url + ApkPath; } }
        /// The served folder (a temp dir); the published files are in its "hotres" subfolder.
        public string Root { get { return root; } }

        /// Publishes publishDir and starts answering; port 0 picks a free one.
        public static Server Start(int port, string publishDir, string version)
        {
            var s = new Server { version = version, root = Path.Combine(Path.GetTempPath(), "updateserver-" + Guid.NewGuid().ToString("N")) };
            Publish(publishDir, Path.Combine(s.root, PublishPath.Trim('/')));
            File.WriteAllText(Path.Combine(s.root, ApkPath.Trim('/')), "APK " + version);
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            s.Port = port;
            s.listener = new HttpListener();
            s.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            s.listener.Start();
            Task.Run(s.Loop);
            return s;
        }

        public void Stop()
        {
            listener.Close();
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        /// Each file X becomes X.zip holding the entry X; the zips are joined into one file; version.txt lists them.
        static void Publish(string dir, string outDir)
        {
            Directory.CreateDirectory(outDir);
            var files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
            files.Sort(StringComparer.Ordinal);
            var list = new MemoryStream();
            var w = new BinaryWriter(list);
            w.Write(files.Count);
            using (var joined = File.Create(Path.Combine(outDir, Download.HotResDownloader.IntegrationFileName)))
            {
                foreach (string f in files)
                {
                    string name = Path.GetRelativePath(dir, f).Replace('\\', '/');
                    int module = 0, slash = name.IndexOf('/');
                    if (slash > 0 && int.TryParse(name.Substring(0, slash), out module)) name = name.Substring(slash + 1);
                    byte[] content = File.ReadAllBytes(f);
                    var zs = new MemoryStream();
                    using (var zip = new ZipArchive(zs, ZipArchiveMode.Create, true))
                    {
                        var e = zip.CreateEntry(name);
                        e.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
                        using (var es = e.Open()) es.Write(content, 0, content.Length);
                    }
                    byte[] z = zs.ToArray();
                    string zipPath = Path.Combine(outDir, name + ".zip");
                    Directory.CreateDirectory(Path.GetDirectoryName(zipPath));
                    File.WriteAllBytes(zipPath, z);
                    uint start = (uint)joined.Position;
                    joined.Write(z, 0, z.Length);
                    w.Write(name + ".zip");
                    w.Write(Md5(z));
                    w.Write((long)z.Length);
                    w.Write(Md5(content));
                    w.Write(module);
                    w.Write(start);
                    w.Write((uint)joined.Position - 1);
                }
            }
            w.Flush();
            File.WriteAllBytes(Path.Combine(outDir, "version.txt"), list.ToArray());
            File.WriteAllText(Path.Combine(outDir, "version_num.txt"), Md5(list.ToArray()));
        }

        static string Md5(byte[] b) { return Convert.ToHexString(MD5.HashData(b)).ToLowerInvariant(); }

        async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var resp = ctx.Response;
            try
            {
                if (req.HttpMethod == "POST")
                {
                    string body = new StreamReader(req.InputStream).ReadToEnd();
                    var form = new Dictionary<string, string>();
                    foreach (string kv in body.Split('&'))
                    {
                        int eq = kv.IndexOf('=');
                        if (eq > 0) form[WebUtility.UrlDecode(kv.Substring(0, eq))] = WebUtility.UrlDecode(kv.Substring(eq + 1));
                    }
                    string cmd;
                    if (form.TryGetValue("cmd", out cmd) && cmd == "version") Json(resp, VersionJson(req));
                    else Json(resp, "{\"error_code\":1,\"msg\":\"unknown cmd\"}");
                    return;
                }
                string path = req.Url.AbsolutePath;
                if (path == StopStatePath) { Json(resp, StopMessage == null ? "{\"error_code\":0}" : JsonMapper.ToJson(new Dictionary<string, object> { { "error_code", 1 }, { "msg", StopMessage } })); return; }
                string file = Path.Combine(root, Uri.UnescapeDataString(path).TrimStart('/'));
                if (!File.Exists(file)) { resp.StatusCode = 404; resp.Close(); return; }
                SendFile(resp, file, req.Headers["Range"]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("update server: " + e.Message);
                try { resp.Abort(); } catch (Exception) { }
            }
        }

        string VersionJson(HttpListenerRequest req)
        {
            var v = new JsonData();
            v["version"] = version;
            v["url"] = DESEncrypt.encrypt(PublishUrl);
            v["clientIp"] = req.RemoteEndPoint.Address.ToString();
            v["down_type"] = "0";
            v["down_merge"] = "1";
            v["force_update"] = ForceUpdate;
            v["size"] = new FileInfo(Path.Combine(root, ApkPath.Trim('/'))).Length.ToString();
            v["apkurl"] = DESEncrypt.encrypt(ApkUrl);
            var d = new JsonData();
            d["error_code"] = ErrorCode;
            d["version"] = new JsonData();
            d["version"].Add(v);
            return d.ToJson();
        }

        static void Json(HttpListenerResponse resp, string json)
        {
            byte[] b = Encoding.UTF8.GetBytes(json);
            resp.ContentType = "application/json";
            resp.ContentLength64 = b.Length;
            resp.OutputStream.Write(b, 0, b.Length);
            resp.Close();
        }

        /// Sends the file, or the one inclusive range "bytes=a-b" / "bytes=a-" with 206.
        static void SendFile(HttpListenerResponse resp, string file, string range)
        {
            using (var fs = File.OpenRead(file))
            {
                long from = 0, to = fs.Length - 1;
                if (range != null && range.StartsWith("bytes="))
                {
                    string[] p = range.Substring(6).Split('-');
                    long a, b = to;
                    if (p.Length != 2 || !long.TryParse(p[0], out a) || p[1].Length > 0 && !long.TryParse(p[1], out b) || a > b || a >= fs.Length)
                    {
                        resp.StatusCode = 416;
                        resp.AddHeader("Content-Range", "bytes */" + fs.Length);
                        resp.Close();
                        return;
                    }
                    from = a;
                    to = Math.Min(b, fs.Length - 1);
                    resp.StatusCode = 206;
                    resp.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + fs.Length);
                }
                resp.AddHeader("Accept-Ranges", "bytes");
                resp.ContentLength64 = to - from + 1;
                fs.Seek(from, SeekOrigin.Begin);
                var buf = new byte[65536];
                long left = to - from + 1;
                int n;
                while (left > 0 && (n = fs.Read(buf, 0, (int)Math.Min(buf.Length, left))) > 0)
                {
                    resp.OutputStream.Write(buf, 0, n);
                    left -= n;
                }
                resp.Close();
            }
        }
    }
}
