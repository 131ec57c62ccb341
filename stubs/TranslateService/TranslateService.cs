// Stand-in for the outside translation service (no package registry serves one); it is not part
// of the program. It listens on the prefix it is given (127.0.0.1), takes a POSTed JSON array of
// texts and answers a JSON array of the same length, each text marked "[译]" + text, so a try shows
// that every text went through it. Started by the tests, or by hand as the README shows.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

internal static class TranslateService
{
    internal static HttpListener Start(string prefix)
    {
        var l = new HttpListener();
        l.Prefixes.Add(prefix);
        l.Start();
        Task.Run(() =>
        {
            while (l.IsListening)
            {
                HttpListenerContext c;
                try { c = l.GetContext(); } catch { return; }
                try
                {
                    var js = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
                    string[] texts;
                    using (var r = new StreamReader(c.Request.InputStream, Encoding.UTF8)) texts = js.Deserialize<string[]>(r.ReadToEnd());
                    var b = Encoding.UTF8.GetBytes(js.Serialize(texts.Select(t => "[译]" + t).ToArray()));
                    c.Response.ContentType = "application/json; charset=utf-8";
                    c.Response.OutputStream.Write(b, 0, b.Length);
                }
                catch (Exception) { c.Response.StatusCode = 400; }
                c.Response.Close();
            }
        });
        return l;
    }

    private static void Main(string[] args)
    {
        Start(args[0]);
        Console.WriteLine("translation stand-in on " + args[0]);
        System.Threading.Thread.Sleep(-1);
    }
}
