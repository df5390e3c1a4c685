// Stand-in for the BestHTTP library: real requests through System.Net.Http (10 s at most),
// answered on the engine's frame loop, on the frame after the request was sent. A URL that starts with an address listed under "redirects" in
// settings.json goes to the address given there instead ("redeemServer": the redeem server's
// replacement); "" there means no service: an empty answer.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BestHTTP
{
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPRequest
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private static readonly Dictionary<string, string> Redirects = StubSettings.Read<Dictionary<string, string>>("redirects");

        public Uri Uri;
        public Exception Exception;
        private readonly OnRequestFinishedDelegate _callback;

        /// <summary>A GET request of that address.</summary>
        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback)
        {
            Uri = uri;
            _callback = callback;
        }

        public HTTPRequest Send()
        {
            string url = Uri.OriginalString;
            foreach (KeyValuePair<string, string> redirect in Redirects)
            {
                if (url.StartsWith(redirect.Key, StringComparison.Ordinal))
                {
                    string to = redirect.Value == "redeemServer" ? RedeemServer.Address : redirect.Value;
                    url = to.Length == 0 ? null : to + url.Substring(redirect.Key.Length);
                    break;
                }
            }
            if (url == null)
            {
                FrameLoop.Later(() => _callback(this, new HTTPResponse(204, string.Empty)));
                return this;
            }
            FrameLoop.Track(Task.Run(async () =>
            {
                HTTPResponse response = null;
                try
                {
                    using (HttpResponseMessage message = await Client.GetAsync(url))
                    {
                        response = new HTTPResponse((int)message.StatusCode, await message.Content.ReadAsStringAsync());
                    }
                }
                catch (Exception e)
                {
                    Exception = e;
                }
                FrameLoop.Later(() => _callback(this, response));
            }));
            return this;
        }
    }

    public class HTTPResponse
    {
        public int StatusCode;
        public string DataAsText;

        public HTTPResponse(int statusCode, string dataAsText)
        {
            StatusCode = statusCode;
            DataAsText = dataAsText;
        }
    }
}
