// Stand-in for GameFirst IV's two update servers (the database server's update/getupdatevalue.php and the
// program server's update/getversiondata.php, update/sendInfo.php and qanda/), which cannot be reached here.
// A small HTTP server on 127.0.0.1 that answers those paths from a folder:
//   update/<name>.php      a page whose elements id="version" and id="file" hold the first and second line
//                          of <folder>/update/<name>.txt (version, then the link of the file to download)
//   update/sendInfo.php    appends its info parameter to <folder>/update/sendInfo.log
//   anything else          the file at that path in the folder (index.html for a folder), e.g. qanda/
// Usage: updateserver <port> <folder>
using System;
using System.IO;
using System.Net;
using System.Text;

namespace updateserver
{
    class Program
    {
        static void Main(string[] args)
        {
            string folder = Path.GetFullPath(args[1]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + args[0] + "/, serving " + folder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, folder);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(context.Request.Url + ": " + ex.Message);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        static void Answer(HttpListenerContext context, string folder)
        {
            string path = Path.Combine(folder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'));
            byte[] body;
            if (context.Request.Url.AbsolutePath == "/update/sendInfo.php")
            {
                File.AppendAllText(Path.Combine(folder, "update", "sendInfo.log"), context.Request.QueryString["info"] + Environment.NewLine);
                body = Encoding.UTF8.GetBytes("ok");
            }
            else if (path.EndsWith(".php"))
            {
                string[] lines = File.ReadAllLines(Path.ChangeExtension(path, ".txt"));
                context.Response.ContentType = "text/html; charset=utf-8";
                body = Encoding.UTF8.GetBytes("<html><body><div id=\"version\">" + WebUtility.HtmlEncode(lines[0].Trim()) + "</div><div id=\"file\">"
                    + WebUtility.HtmlEncode(lines.Length > 1 ? lines[1].Trim() : "") + "</div></body></html>");
            }
            else
            {
                if (Directory.Exists(path))
                {
                    path = Path.Combine(path, "index.html");
                }
                if (!File.Exists(path))
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                if (path.EndsWith(".html"))
                {
                    context.Response.ContentType = "text/html; charset=utf-8";
                }
                body = File.ReadAllBytes(path);
            }
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
