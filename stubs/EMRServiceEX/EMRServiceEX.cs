// Stand-in for the sites' EMRServiceEX web service, which cannot be had here. It answers the SOAP
// 1.1 call UploadEMRFile(OrderStr, Base64Str) of the proxies in src/EMRServiceEX, on the prefix
// given first on its command line (e.g. http://127.0.0.1:8091/), and stores each accepted file
// under the folder given second, in a sub-folder named after the first segment of the request's
// path (the site), as RequestDocRoot_RequestDocType.pdf or .xml.
// Results: -1 stored, 1 no data, 2 body not PDF or XML, 3 command tags missing or empty,
// 4 decoding or storing failed.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace EMRServiceEX
{
    class Program
    {
        const string Ns = "http://vendor.example/";

        static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("EMRServiceEX listening on " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string site = context.Request.Url.Segments.Length > 1 ? context.Request.Url.Segments[1].TrimEnd('/') : "";
                XmlDocument request = new XmlDocument();
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    request.LoadXml(reader.ReadToEnd());
                XmlNamespaceManager names = new XmlNamespaceManager(request.NameTable);
                names.AddNamespace("e", Ns);
                XmlNode call = request.SelectSingleNode("//e:UploadEMRFile", names);
                int result = Upload(Text(call, "e:OrderStr", names), Text(call, "e:Base64Str", names), Path.Combine(args[1], site));
                Console.WriteLine(site + ": " + result);
                byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                    + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                    + "<UploadEMRFileResponse xmlns=\"" + Ns + "\"><UploadEMRFileResult>" + result
                    + "</UploadEMRFileResult></UploadEMRFileResponse></soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        static string Text(XmlNode call, string name, XmlNamespaceManager names)
        {
            XmlNode node = call == null ? null : call.SelectSingleNode(name, names);
            return node == null ? "" : node.InnerText;
        }

        static int Upload(string orderStr, string base64Str, string folder)
        {
            if (orderStr.Trim() == "" || base64Str.Trim() == "")
                return 1;
            try
            {
                byte[] body = Convert.FromBase64String(base64Str);
                string extension = ".pdf";
                if (!Encoding.ASCII.GetString(body, 0, Math.Min(4, body.Length)).Equals("%PDF"))
                {
                    try
                    {
                        new XmlDocument().Load(new MemoryStream(body));
                        extension = ".xml";
                    }
                    catch (XmlException)
                    {
                        return 2;
                    }
                }
                string docRoot = Tag(orderStr, "RequestDocRoot");
                string docType = Tag(orderStr, "RequestDocType");
                if (docRoot == "" || Tag(orderStr, "RequestUser") == "" || docType == "")
                    return 3;
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, docRoot + "_" + docType + extension), body);
                return -1;
            }
            catch (Exception)
            {
                return 4;
            }
        }

        /// <summary>The trimmed text of the first tag of that name, "" when there is none.</summary>
        static string Tag(string xml, string tag)
        {
            Match match = Regex.Match(xml, "<" + tag + ">(.*?)</" + tag + ">", RegexOptions.Singleline);
            return match.Success ? match.Groups[1].Value.Trim() : "";
        }
    }
}
