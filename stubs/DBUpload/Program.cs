// Stand-in for the upload web service (DBUpload.asmx) that src/ServiceReference1 calls: it listens
// on http://localhost:8732/DBUpload.asmx and, while it runs, answers the SOAP 1.1 call IsAvailable
// with true. Start it with: dotnet run --project stubs/DBUpload
using System;
using System.Net;
using System.Text;

const string Address = "http://localhost:8732/DBUpload.asmx";
const string IsAvailableResponse = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
    + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
    + "<IsAvailableResponse xmlns=\"http://tempuri.org/\"><IsAvailableResult>true</IsAvailableResult></IsAvailableResponse>"
    + "</soap:Body></soap:Envelope>";

var listener = new HttpListener();
listener.Prefixes.Add("http://localhost:8732/");
listener.Start();
Console.WriteLine("DBUpload stand-in listening on " + Address);
while (true)
{
    HttpListenerContext context = listener.GetContext();
    HttpListenerRequest request = context.Request;
    HttpListenerResponse response = context.Response;
    if (request.Url.AbsolutePath == "/DBUpload.asmx" && request.Headers["SOAPAction"] == "\"http://tempuri.org/IsAvailable\"")
    {
        byte[] body = Encoding.UTF8.GetBytes(IsAvailableResponse);
        response.ContentType = "text/xml; charset=utf-8";
        response.OutputStream.Write(body, 0, body.Length);
    }
    else
    {
        response.StatusCode = 404;
    }
    response.Close();
}
