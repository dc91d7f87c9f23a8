/*
 * Binds port 0 on loopback so the system picks a free port, which Url reports for use as
 * WWW_PROXY. One background loop takes a single connection at a time: it records the first line,
 * skips the headers, writes the fixed reply and closes. Dispose stops the listener, which makes
 * the pending accept throw and ends the loop through the empty catch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

// A loopback HTTP server for the tests that stands as the proxy WWW goes through: it answers every
// request with one status and body and keeps each request line.
sealed class AdSettingsServer : IDisposable
{
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    readonly string status;
    readonly string body;
    public readonly List<string> requests = new List<string>();

    public AdSettingsServer(string body, string status = "200 OK")
    {
        this.body = body;
        this.status = status;
        listener.Start();
        Task.Run(Serve);
    }

    public string Url
    {
        get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port; }
    }

    async Task Serve()
    {
        try
        {
            while (true)
            {
                using (TcpClient client = await listener.AcceptTcpClientAsync())
                using (NetworkStream stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string line = await reader.ReadLineAsync();
                    // Locked because the loop runs on a pool thread while the test reads the list.
                    lock (requests) requests.Add(line);
                    // Headers are read up to the blank line and dropped; a request body, if any,
                    // is never read.
                    while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
                    byte[] data = Encoding.UTF8.GetBytes(body);
                    // Content-Length and Connection: close let the client read the body to its end
                    // without waiting for more on this socket.
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
                    await stream.WriteAsync(head);
                    await stream.WriteAsync(data);
                }
            }
        }
        catch (Exception)
        {
            // Stopped.
        }
    }

    public void Dispose()
    {
        listener.Stop();
    }
}
