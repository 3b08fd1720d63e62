// Stand-in for the game's three HTTP servers (they can't be had here), each doing its work from data files:
//   files FOLDER PORT      the remote shop files (NetWork): a GET answers the file of the URL's name in FOLDER, else 404.
//   codes FILE PORT        the promo codes (ClaimPromocodeButton): a POST's form field `para` holds {data:{gameID,
//                          channelID, device, cdkey, ...}, sign}; the sign must be md5(gameID+channelID+device+cdkey+
//                          "YOUR_SIGN_SALT") in hex, as the button computes it, else "-1". FILE has a line "CODE type|id"
//                          per code; a known code answers "type|id" and gets " used" added to its line; else "0".
//   crashlogs FOLDER PORT  the crash log receiver (CrashLogUploader): each POST is kept as FOLDER/N.log, its form fields
//                          as name=value lines, a blank line, then `data` decoded from base64.
// Listens on 127.0.0.1 (port 0: a free port) until stopped; the game reaches it through WWW_HOSTS.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

public class Server : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly string mode, path;
    readonly object fileLock = new object();
    public readonly int port;

    public static int Main(string[] args)
    {
        if (args.Length != 3) {
            Console.Error.WriteLine("usage: Servers files FOLDER PORT | codes FILE PORT | crashlogs FOLDER PORT");
            return 2;
        }
        Server server = new Server(args[0], args[1], int.Parse(args[2]));
        Console.WriteLine(args[0] + " server on 127.0.0.1:" + server.port + " (Ctrl+C stops it)");
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    public Server(string mode, string path, int port)
    {
        if (mode != "files" && mode != "codes" && mode != "crashlogs") throw new ArgumentException("no mode " + mode);
        this.mode = mode;
        this.path = Path.GetFullPath(path);
        if (port == 0) {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
        }
        this.port = port;
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (listener.IsListening) {
            HttpListenerContext context;
            try { context = listener.GetContext(); } catch (Exception) { return; }
            HttpListenerResponse response = context.Response;
            try {
                byte[] body = Answer(context.Request, response);
                response.OutputStream.Write(body, 0, body.Length);
            } catch (Exception e) {
                Console.Error.WriteLine(e.Message);
                response.StatusCode = 500;
            }
            response.Close();
        }
    }

    byte[] Answer(HttpListenerRequest request, HttpListenerResponse response)
    {
        Console.WriteLine(request.HttpMethod + " " + request.Url.AbsolutePath);
        if (mode == "files") {
            string file = Path.Combine(path, Path.GetFileName(request.Url.AbsolutePath));
            if (request.HttpMethod == "GET" && File.Exists(file)) return File.ReadAllBytes(file);
            response.StatusCode = 404;
            return new byte[0];
        }
        string form;
        using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8)) form = reader.ReadToEnd();
        var fields = HttpUtility.ParseQueryString(form);
        lock (fileLock) return Encoding.UTF8.GetBytes(mode == "codes" ? Claim(fields["para"]) : Keep(fields));
    }

    string Claim(string para)
    {
        string gameID, channelID, device, cdkey, sign;
        try {
            JsonElement root = JsonDocument.Parse(para).RootElement, data = root.GetProperty("data");
            gameID = data.GetProperty("gameID").GetString();
            channelID = data.GetProperty("channelID").GetString();
            device = data.GetProperty("device").GetString();
            cdkey = data.GetProperty("cdkey").GetString();
            sign = root.GetProperty("sign").GetString();
        } catch (Exception) {
            return "-1";
        }
        byte[] md5 = MD5.HashData(Encoding.UTF8.GetBytes(gameID + channelID + device + cdkey + "YOUR_SIGN_SALT"));
        if (sign != Convert.ToHexStringLower(md5)) return "-1";
        string[] lines = File.ReadAllLines(path);
        for (int i = 0; i < lines.Length; i++) {
            string[] words = lines[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == cdkey) {
                lines[i] += " used";
                File.WriteAllLines(path, lines);
                return words[1];
            }
        }
        return "0";
    }

    string Keep(System.Collections.Specialized.NameValueCollection fields)
    {
        Directory.CreateDirectory(path);
        string file = Path.Combine(path, (Directory.GetFiles(path, "*.log").Length + 1) + ".log");
        string header = string.Concat(fields.AllKeys.Where(k => k != "data").Select(k => k + "=" + fields[k] + "\n")) + "\n";
        File.WriteAllBytes(file, Encoding.UTF8.GetBytes(header).Concat(Convert.FromBase64String(fields["data"] ?? "")).ToArray());
        return "ok";
    }

    public void Dispose()
    {
        listener.Close();
    }
}
