// Stand-in for UnityEngine's WWW (Unity is not available here): only what src/ uses.
// Real HTTP through HttpClient, started in the constructor: a GET, or a POST of the form's fields
// (application/x-www-form-urlencoded). The environment variable WWW_HOSTS ("host[:port]=127.0.0.1:port,...")
// points the game's hosts at this machine: such a URL goes to http://<mapped address> with its path and query.
// A coroutine that yields an unfinished WWW makes the engine wait for it (30 s at most).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);
        private static readonly HttpClient client = new HttpClient { Timeout = Timeout };

        private class Response
        {
            public byte[] bytes = new byte[0];
            public string error;
        }

        private readonly Task<Response> request;
        private bool timedOut;

        public WWW(string url)
        {
            request = Fetch(url, null);
        }

        public WWW(string url, WWWForm form)
        {
            request = Fetch(url, form);
        }

        /// <summary>Null on success; the status ("404 Not Found") or the exception's text on failure.</summary>
        public string error
        {
            get
            {
                if (timedOut)
                {
                    return "Request timeout";
                }
                return request.IsCompleted ? request.Result.error : null;
            }
        }

        public byte[] bytes
        {
            get { return !timedOut && request.IsCompleted ? request.Result.bytes : new byte[0]; }
        }

        public string text
        {
            get
            {
                using (StreamReader reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        internal void WaitUntilDone()
        {
            if (!request.Wait(Timeout))
            {
                timedOut = true;
            }
        }

        private static async Task<Response> Fetch(string url, WWWForm form)
        {
            Response response = new Response();
            try
            {
                HttpResponseMessage message = form == null
                    ? await client.GetAsync(MapUrl(url)).ConfigureAwait(false)
                    : await client.PostAsync(MapUrl(url), new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
                response.bytes = await message.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!message.IsSuccessStatusCode)
                {
                    response.error = (int)message.StatusCode + " " + message.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                response.error = e.Message;
            }
            return response;
        }

        private static string MapUrl(string url)
        {
            string hosts = Environment.GetEnvironmentVariable("WWW_HOSTS");
            if (string.IsNullOrEmpty(hosts))
            {
                return url;
            }
            Uri uri = new Uri(url);
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string entry in hosts.Split(','))
            {
                string[] pair = entry.Split('=');
                if (pair.Length == 2)
                {
                    map[pair[0].Trim()] = pair[1].Trim();
                }
            }
            string address;
            if (map.TryGetValue(uri.Authority, out address) || map.TryGetValue(uri.Host, out address))
            {
                return "http://" + address + uri.PathAndQuery;
            }
            return url;
        }
    }
}
