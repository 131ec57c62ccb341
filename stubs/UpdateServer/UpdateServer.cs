// Stand-in for the program's outside update/usage server (not the real one; no package registry
// serves one); it is not part of the program. It listens on the prefix it is given (127.0.0.1),
// takes the POSTed JSON usage record of a download start ({Id, Url, Kind, ...}), prints it, and
// answers {A: its time in ticks, B: false, D: false}: it never confirms a licence and offers no
// update. A record without a machine id gets 400. Started by the tests, or by hand as the README shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

internal static class UpdateServer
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
                    var js = new JavaScriptSerializer();
                    Dictionary<string, object> record;
                    using (var r = new StreamReader(c.Request.InputStream, Encoding.UTF8)) record = js.Deserialize<Dictionary<string, object>>(r.ReadToEnd());
                    if (record == null || !record.ContainsKey("Id")) throw new ArgumentException("no machine id");
                    Console.WriteLine("usage: " + js.Serialize(record));
                    var b = Encoding.UTF8.GetBytes(js.Serialize(new { A = DateTime.Now.Ticks, B = false, D = false }));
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
        Console.WriteLine("update stand-in on " + args[0]);
        System.Threading.Thread.Sleep(-1);
    }
}
