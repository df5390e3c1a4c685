// Stands in for the redeem-code server that RedeemManager.URL names: a small HTTP server on a free
// loopback port of its own (settings.json "redeemServer": the signing key; "redirects" sends
// RedeemManager's requests to "redeemServer", this server's address). It reads the `content`/`sign` query (base64 JSON holding the
// code as "key", signed with MD5(content + key)), looks the code up in RedeemServer/codes.json,
// and answers {"result": "1", "content": base64 JSON of state, giftDesc, reward}; state 1 redeemed,
// -1 no such code, -2 used. A redeemed code is marked used in redeemed_codes.json in the app's
// data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using UnityEngine;

public static class RedeemServer
{
    private static HttpListener _listener;

    /// <summary>Where the server listens, once started.</summary>
    public static string Address { get; private set; }

    private class Settings
    {
        public string signKey;
    }

    private class Code
    {
        public string code;
        public string reward;
        public string desc;
    }

    /// <summary>Starts listening on a free loopback port, once for the process.</summary>
    public static void Start()
    {
        if (_listener != null)
        {
            return;
        }
        Settings settings = StubSettings.Read<Settings>("redeemServer");
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        _listener = new HttpListener();
        _listener.Prefixes.Add(Address);
        _listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                HttpListenerContext context = _listener.GetContext();
                string answer;
                try
                {
                    answer = Answer(context.Request, settings.signKey);
                }
                catch (Exception e)
                {
                    answer = Failure(e.Message);
                }
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true, Name = "RedeemServer" }.Start();
    }

    private static string Failure(string message)
    {
        return JsonSerializer.Serialize(new Dictionary<string, string> { { "result", "0" }, { "content", message } });
    }

    private static string Answer(HttpListenerRequest request, string signKey)
    {
        string content = request.QueryString["content"];
        if (content == null || request.QueryString["sign"] != BXMD5Util.GetMD5(content + signKey, false))
        {
            return Failure("sign error");
        }
        string key = JsonDocument.Parse(BXBase64Util.Base64Decode(content)).RootElement.GetProperty("key").GetString();
        Code code = StubSettings.ReadFile<List<Code>>("RedeemServer/codes.json").Find(c => c.code == key);
        string usedPath = Path.Combine(Application.persistentDataPath, "redeemed_codes.json");
        List<string> used = File.Exists(usedPath) ? JsonSerializer.Deserialize<List<string>>(File.ReadAllText(usedPath)) : new List<string>();
        Dictionary<string, object> state = new Dictionary<string, object>();
        if (code == null)
        {
            state["state"] = -1;
        }
        else if (used.Contains(code.code))
        {
            state["state"] = -2;
        }
        else
        {
            used.Add(code.code);
            File.WriteAllText(usedPath, JsonSerializer.Serialize(used));
            state["state"] = 1;
            state["giftDesc"] = code.desc;
            state["reward"] = code.reward;
        }
        return JsonSerializer.Serialize(new Dictionary<string, string>
        {
            { "result", "1" },
            { "content", BXBase64Util.Base64Encode(JsonSerializer.Serialize(state)) },
        });
    }
}
