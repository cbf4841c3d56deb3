// A plain stand-in for the game's server, not the server itself. It prints each request with its
// form fields and answers init_and.php with settings.xml, twitter/str_a.php with a share text made
// from the posted "com" field, and every other path with "OK". The game reaches it as an HTTP proxy
// (http_proxy=http://127.0.0.1:PORT), so requests carry absolute URLs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

public class GameServer
{
	const string ShareSentence = " I escaped from the cat room!";
	readonly HttpListener listener = new HttpListener();
	Thread loop;
	volatile bool running;

	/// <summary>Port 0 picks a free port; read it back from Port.</summary>
	public GameServer(int port)
	{
		if (port == 0) {
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		Port = port;
		listener.Prefixes.Add("http://*:" + port + "/");
	}

	public int Port { get; private set; }

	public void Start()
	{
		listener.Start();
		running = true;
		loop = new Thread(Listen) { IsBackground = true, Name = "GameServer" };
		loop.Start();
	}

	public void Stop()
	{
		running = false;
		try { listener.Stop(); listener.Close(); } catch (Exception) { }
		if (loop != null) loop.Join(2000);
	}

	void Listen()
	{
		while (running) {
			HttpListenerContext ctx;
			try { ctx = listener.GetContext(); } catch (Exception) { if (running) continue; return; }
			ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
		}
	}

	void Handle(HttpListenerContext ctx)
	{
		try {
			HttpListenerRequest req = ctx.Request;
			List<KeyValuePair<string, string>> fields = ReadFields(req);
			// A proxied request names the absolute URL in RawUrl; Url would add the listener's port.
			string url = req.RawUrl.StartsWith("http") ? req.RawUrl : req.Url.ToString();
			StringBuilder line = new StringBuilder(req.HttpMethod + " " + url);
			foreach (KeyValuePair<string, string> f in fields)
				line.Append(" " + f.Key + "=" + f.Value);
			Console.WriteLine(line);

			string path = req.Url.AbsolutePath;
			if (path.EndsWith("init_and.php")) {
				string file = Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "settings.xml");
				if (!File.Exists(file))
					file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.xml");
				Reply(ctx, "text/xml; charset=utf-8", File.ReadAllBytes(file));
			} else if (path.EndsWith("twitter/str_a.php")) {
				string com = "";
				foreach (KeyValuePair<string, string> f in fields)
					if (f.Key == "com") com = f.Value;
				Reply(ctx, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(com + ShareSentence));
			} else {
				Reply(ctx, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("OK"));
			}
		} catch (Exception e) {
			Console.Error.WriteLine("GameServer: request failed: " + e.Message);
			try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
		}
	}

	static void Reply(HttpListenerContext ctx, string type, byte[] body)
	{
		ctx.Response.ContentType = type;
		ctx.Response.ContentLength64 = body.Length;
		ctx.Response.OutputStream.Write(body, 0, body.Length);
		ctx.Response.Close();
	}

	static List<KeyValuePair<string, string>> ReadFields(HttpListenerRequest req)
	{
		List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		if (!req.HasEntityBody) return fields;
		string body;
		using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
		string type = req.ContentType ?? "";
		if (type.StartsWith("multipart/form-data")) {
			Match b = Regex.Match(type, "boundary=\"?([^\";]+)");
			if (!b.Success) return fields;
			foreach (string part in body.Split(new[] { "--" + b.Groups[1].Value }, StringSplitOptions.None)) {
				int split = part.IndexOf("\r\n\r\n");
				Match name = Regex.Match(part, "name=\"([^\"]*)\"");
				if (split < 0 || !name.Success) continue;
				string value = part.Substring(split + 4);
				if (value.EndsWith("\r\n")) value = value.Substring(0, value.Length - 2);
				if (part.Substring(0, split).Contains("filename=")) value = "(file, " + value.Length + " chars)";
				fields.Add(new KeyValuePair<string, string>(name.Groups[1].Value, value));
			}
		} else {
			foreach (string pair in body.Split('&')) {
				if (pair.Length == 0) continue;
				int eq = pair.IndexOf('=');
				string key = eq < 0 ? pair : pair.Substring(0, eq);
				string value = eq < 0 ? "" : pair.Substring(eq + 1);
				fields.Add(new KeyValuePair<string, string>(Unescape(key), Unescape(value)));
			}
		}
		return fields;
	}

	static string Unescape(string s)
	{
		return Uri.UnescapeDataString(s.Replace('+', ' '));
	}

	[DllImport("libc", SetLastError = true)]
	static extern int readlink(string path, byte[] buf, int size);

	/// <summary>True when stdin is /dev/null, as for a background job in a script; there is nothing to wait for then.</summary>
	static bool StdinIsNull()
	{
		try {
			byte[] buf = new byte[256];
			int n = readlink("/proc/self/fd/0", buf, buf.Length);
			return n > 0 && Encoding.ASCII.GetString(buf, 0, n) == "/dev/null";
		} catch (Exception) {
			return false;
		}
	}

	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
		GameServer server = new GameServer(port);
		server.Start();
		Console.WriteLine("GameServer: listening on port " + server.Port);
		ManualResetEvent done = new ManualResetEvent(false);
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
		if (!StdinIsNull())
			new Thread(() => { while (Console.In.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
		done.WaitOne();
		server.Stop();
	}
}
