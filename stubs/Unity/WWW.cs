// Stand-in for Unity's WWW (UnityEngine): a real HTTP GET through a shared HttpClient (so
// HttpClient.DefaultProxy applies; 10 s timeout), running in the background. A coroutine that yields
// it resumes once the download is done (the engine waits for it at its coroutine step).
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine;

public class WWW : IDisposable
{
    static HttpClient client;
    static IWebProxy clientProxy;
    readonly Task download;
    byte[] data;
    string failure;

    public WWW(string url)
    {
        download = Fetch(url);
    }

    static HttpClient Client()
    {
        lock (typeof(WWW))
        {
            if (client == null || !ReferenceEquals(clientProxy, HttpClient.DefaultProxy))
            {
                clientProxy = HttpClient.DefaultProxy;
                client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
            }
            return client;
        }
    }

    async Task Fetch(string address)
    {
        try
        {
            using var response = await Client().GetAsync(address).ConfigureAwait(false);
            data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
        }
        catch (Exception e) { failure = e.Message; }
    }

    internal void Wait() => download.Wait();

    public bool isDone => download.IsCompleted;
    /// <summary>Null on success, else what went wrong.</summary>
    public string error => isDone ? failure : null;
    public byte[] bytes => isDone ? data ?? new byte[0] : new byte[0];
    public string text => Encoding.UTF8.GetString(bytes);
    /// <summary>The response is released when the download ends, so there is nothing left to free.</summary>
    public void Dispose() { }
}
