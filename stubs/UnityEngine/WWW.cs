// Unity engine stand-in: WWW, a real HTTP GET in the background (through WWW_PROXY, or to this machine only).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly object clientLock = new object();
        static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();

        readonly object stateLock = new object();
        volatile bool done;
        string errorText;
        byte[] data;

        public string url { get; private set; }

        public WWW(string url)
        {
            this.url = url;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
            {
                Fail("malformed URL: " + url);
                return;
            }
            string proxy = Environment.GetEnvironmentVariable("WWW_PROXY");
            // Unity's WWW reaches any host. This stub fails at once, with isDone true and this
            // error, for a host other than this machine unless WWW_PROXY names a proxy.
            if (string.IsNullOrEmpty(proxy) && !uri.IsLoopback)
            {
                Fail("no proxy set (WWW_PROXY): only this machine is reached");
                return;
            }
            HttpClient client = Client(proxy);
            Task.Run(() => Fetch(client, uri));
        }

        static HttpClient Client(string proxy)
        {
            string key = proxy ?? "";
            lock (clientLock)
            {
                HttpClient c;
                if (clients.TryGetValue(key, out c)) return c;
                HttpClientHandler handler = new HttpClientHandler();
                if (string.IsNullOrEmpty(proxy))
                    handler.UseProxy = false;
                else
                {
                    handler.Proxy = new WebProxy(proxy);
                    handler.UseProxy = true;
                }
                c = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(30) };
                clients[key] = c;
                return c;
            }
        }

        async Task Fetch(HttpClient client, Uri uri)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(uri).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    lock (stateLock)
                    {
                        data = body;
                        if (!response.IsSuccessStatusCode)
                            errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                lock (stateLock) errorText = e.Message;
            }
            done = true;
        }

        void Fail(string message)
        {
            errorText = message;
            data = new byte[0];
            done = true;
        }

        public bool isDone
        {
            get { return done; }
        }

        // Null while loading and after success.
        public string error
        {
            get
            {
                if (!done) return null;
                lock (stateLock) return errorText;
            }
        }

        public byte[] bytes
        {
            get
            {
                if (!done) return new byte[0];
                lock (stateLock) return data ?? new byte[0];
            }
        }

        public string text
        {
            get
            {
                byte[] b = bytes;
                return b.Length == 0 ? "" : Encoding.UTF8.GetString(b);
            }
        }

        /// <summary>
        /// Unity's Dispose aborts a download still running; here the body is empty and the
        /// background fetch goes on to its end.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
