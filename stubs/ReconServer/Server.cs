// Stand-in for the recon server that the app talks to: HTTP on a loopback address. It stores
// each report it gets (POST /report, a form) and answers plate queries (GET /plate?plate=...)
// from what it stored.
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Web;

namespace ReconServer;

public class Server : IDisposable
{
    readonly HttpListener listener = new();

    // Each report as it came, with the time it came.
    public readonly List<NameValueCollection> Reports = new();

    public Server(string url)
    {
        listener.Prefixes.Add(url);
        listener.Start();
        Task.Run(Serve);
    }

    async Task Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception) when (!listener.IsListening)
            {
                return;
            }
            var answer = Answer(context.Request);
            context.Response.StatusCode = answer == null ? 404 : 200;
            var body = Encoding.UTF8.GetBytes(answer ?? "");
            context.Response.OutputStream.Write(body);
            context.Response.Close();
        }
    }

    string Answer(HttpListenerRequest request)
    {
        lock (Reports)
        {
            switch (request.HttpMethod + " " + request.Url!.AbsolutePath)
            {
                case "POST /report":
                    var report = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
                    report["time"] = DateTime.Now.ToString("s");
                    Reports.Add(report);
                    return "true";
                case "GET /plate":
                    return Reports.Any(r => r["plate"] == request.QueryString["plate"]) ? "true" : "false";
                default:
                    return null;
            }
        }
    }

    public void Dispose()
    {
        listener.Close();
    }
}
