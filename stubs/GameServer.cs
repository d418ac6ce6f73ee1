// Stand-in for the game's own server (login, orders, device statistics): an HttpListener on a free
// loopback port. It reads the posted key=value form and answers in the same form. Each request is
// kept as "route?body", with its answer, for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer
{
    public readonly string url;
    public readonly List<string> requests = new List<string>();
    public readonly List<string> answers = new List<string>();

    private readonly HttpListener listener = new HttpListener();
    private int orderCount;

    public GameServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(url);
        listener.Start();
        Thread thread = new Thread(Serve);
        thread.IsBackground = true;
        thread.Start();
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream))
            {
                body = reader.ReadToEnd();
            }
            string route = context.Request.Url.AbsolutePath.Trim('/');
            string answer = Answer(route, DataUtils.HttpGetInfo(body));
            if (answer == null)
            {
                context.Response.StatusCode = 404;
                answer = string.Empty;
            }
            lock (requests)
            {
                requests.Add(route + "?" + body);
                answers.Add(answer);
            }
            byte[] bytes = DataUtils.StringToBytes(answer);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    private string Answer(string route, Hashtable form)
    {
        switch (route)
        {
            case "login":
                if (!Given(form, "uid", "token"))
                {
                    return "ret=1";
                }
                return "ret=0&account=" + Uri.EscapeDataString(form["platform"] + "_" + form["uid"])
                    + "&access_token=" + Guid.NewGuid().ToString("N");
            case "pay":
                if (!Given(form, "itemid", "price", "uid"))
                {
                    return "code=1";
                }
                return "code=0&order_id=" + Interlocked.Increment(ref orderCount)
                    + "&order_time=" + DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            case "device":
                return "ret=0";
            default:
                return null;
        }
    }

    private static bool Given(Hashtable form, params string[] keys)
    {
        foreach (string key in keys)
        {
            if (string.IsNullOrEmpty(form[key] as string))
            {
                return false;
            }
        }
        return true;
    }
}
