// Stand-in for the game's server (not here): an HTTP listener on 127.0.0.1 answering the client's calls under
// GameManager.url (/<name>.php?edata=, AES as GameManager.aes_encrypt) and GameManager.wocUrl (/index.php/..., JSON).
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

public class GameServer : IDisposable
{
	/// <summary>Folder holding Text/card.csv and Json/quest_master.json; when null it is searched for (src/Resources).</summary>
	public static string DataDir;
	public readonly int Port;
	public string Url { get { return "http://127.0.0.1:" + Port + "/woc_dev/SEServer"; } }
	public string WocUrl { get { return "http://127.0.0.1:" + Port + "/woc_dev/index.php"; } }
	/// <summary>The version told to clients as the latest: the highest any client reported, unless set higher.</summary>
	public string LatestVersion { get { return world.latest; } set { lock (world) world.latest = value; } }
	readonly HttpListener listener = new HttpListener();
	internal readonly World world;
	static bool verbose;

	/// <summary>Listens on 127.0.0.1:port (0: a free port, see Port) until Stop.</summary>
	public static GameServer Start(int port) { return new GameServer(port); }

	GameServer(int port)
	{
		if (port == 0)
		{
			TcpListener t = new TcpListener(IPAddress.Loopback, 0);
			t.Start();
			port = ((IPEndPoint)t.LocalEndpoint).Port;
			t.Stop();
		}
		Port = port;
		world = new World(FindData());
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(Loop) { IsBackground = true }.Start();
	}

	public void Stop() { if (listener.IsListening) listener.Close(); }
	public void Dispose() { Stop(); }

	public static void Main(string[] args)
	{
		int port = 8080;
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--port") port = int.Parse(args[i + 1]);
			if (args[i] == "--data") DataDir = args[i + 1];
		}
		verbose = true;
		GameServer s = Start(port);
		Console.WriteLine("Game server stand-in: " + s.Url + " and " + s.WocUrl);
		Thread.Sleep(Timeout.Infinite);
	}

	static string FindData()
	{
		if (DataDir != null) return DataDir;
		foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				foreach (string sub in new[] { "Resources", "src/Resources" })
					if (File.Exists(Path.Combine(d.FullName, sub, "Text/card.csv"))) return Path.Combine(d.FullName, sub);
		throw new FileNotFoundException("Resources/Text/card.csv not found: give --data DIR");
	}

	void Loop()
	{
		while (listener.IsListening)
		{
			HttpListenerContext c;
			try { c = listener.GetContext(); }
			catch (Exception) { return; }
			ThreadPool.QueueUserWorkItem(_ => Serve(c));
		}
	}

	void Serve(HttpListenerContext c)
	{
		string raw = c.Request.RawUrl, path = raw.Split('?')[0], body = null, json = "application/json", reason = null;
		int code = 200;
		if (verbose) Console.WriteLine(path);
		int w = path.IndexOf("/index.php/");
		try
		{
			lock (world)
			{
				if (w >= 0)
					body = world.Woc(path.Substring(w + 11).Split('/').Select(Uri.UnescapeDataString).ToArray());
				else if (path.EndsWith(".php"))
				{
					json = "text/plain";
					string name = path.Substring(path.LastIndexOf('/') + 1), edata = Query(raw, "edata");
					Dictionary<string, string> f = edata == null ? null : Form(Decrypt(edata));
					try { body = world.Php(name.Substring(0, name.Length - 4), f); }
					catch (Refused e) { body = e.Message; }
					if (body != null && !(name == "auction.php" && World.F(f, "action") == "GetDate")) body = Encrypt(body);
				}
			}
			if (body == null) code = 404;
		}
		catch (Refused e)
		{
			code = 400;
			reason = new string(e.Message.Where(ch => ch >= ' ' && ch < 127).ToArray());
			body = "{\"status\":\"error\",\"data\":" + System.Text.Json.JsonSerializer.Serialize(e.Message) + "}";
		}
		catch (Exception)
		{
			code = 400;
		}
		try
		{
			byte[] b = Encoding.UTF8.GetBytes(body ?? "");
			c.Response.StatusCode = code;
			if (reason != null) c.Response.StatusDescription = reason;
			c.Response.ContentType = json + "; charset=utf-8";
			c.Response.ContentLength64 = b.Length;
			c.Response.OutputStream.Write(b, 0, b.Length);
			c.Response.Close();
		}
		catch (Exception) { }
	}

	static string Query(string raw, string key)
	{
		int q = raw.IndexOf('?');
		if (q >= 0)
			foreach (string kv in raw.Substring(q + 1).Split('&'))
				if (kv.StartsWith(key + "=")) return WebUtility.UrlDecode(kv.Substring(key.Length + 1)).Replace(' ', '+');
		return null;
	}

	/// <summary>The client's form: key=value lines; a line that is not key=value continues the value above it.</summary>
	internal static Dictionary<string, string> Form(string text)
	{
		Dictionary<string, string> f = new Dictionary<string, string>();
		string last = null;
		foreach (string line in text.TrimEnd('\n').Split('\n'))
		{
			int e = line.IndexOf('=');
			if (e > 0 && line.Substring(0, e).All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
				f[last = line.Substring(0, e)] = line.Substring(e + 1);
			else if (last != null)
				f[last] += "\n" + line;
		}
		return f;
	}

	static Aes Cipher()
	{
		Aes a = Aes.Create();
		a.Key = Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
		a.IV = Encoding.UTF8.GetBytes("YOUR-16-CHAR-IV!");
		a.Mode = CipherMode.CBC;
		a.Padding = PaddingMode.Zeros;
		return a;
	}

	/// <summary>As GameManager.aes_encrypt, but the text is first filled to whole blocks, with newlines when it ends
	/// in one and spaces otherwise, so no zero padding reaches the last field the client reads.</summary>
	public static string Encrypt(string s)
	{
		char pad = s.EndsWith("\n") ? '\n' : ' ';
		while (s.Length == 0 || Encoding.UTF8.GetByteCount(s) % 16 != 0) s += pad;
		byte[] b = Encoding.UTF8.GetBytes(s);
		using (Aes a = Cipher()) return Convert.ToBase64String(a.CreateEncryptor().TransformFinalBlock(b, 0, b.Length));
	}

	public static string Decrypt(string s)
	{
		byte[] b = Convert.FromBase64String(s);
		using (Aes a = Cipher()) return Encoding.UTF8.GetString(a.CreateDecryptor().TransformFinalBlock(b, 0, b.Length)).TrimEnd('\0');
	}
}
