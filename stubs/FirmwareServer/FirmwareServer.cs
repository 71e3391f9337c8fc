// Stand-in for the firmware server, which can't be had here.
// mono bin/FirmwareServer.exe PORT FOLDER listens on 127.0.0.1:PORT and answers
// GET /api/hexfile?serial=S with the file S.hex from FOLDER, or 404 where there is none.
using System;
using System.IO;
using System.Net;

namespace FirmwareServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Serving " + args[1] + " on 127.0.0.1:" + args[0]);
            while (true) {
                HttpListenerContext ctx = listener.GetContext();
                string serial = ctx.Request.QueryString["serial"];
                string file = Path.Combine(args[1], serial + ".hex");
                if (ctx.Request.HttpMethod == "GET" && ctx.Request.Url.AbsolutePath == "/api/hexfile"
                    && serial != null && File.Exists(file)) {
                    byte[] data = File.ReadAllBytes(file);
                    ctx.Response.ContentLength64 = data.Length;
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                } else {
                    ctx.Response.StatusCode = 404;
                }
                ctx.Response.Close();
            }
        }
    }
}
