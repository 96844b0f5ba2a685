// Remplaçant du service d'IP publique (https://api.ipify.org), qu'on ne peut pas joindre d'ici :
// comme le vrai service, il répond à chaque GET par l'adresse de l'appelant, en texte brut.
using System.Net;
using System.Text;
using System.Threading;

public static class PublicIpService
{
    public static void Start(string prefix)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes(context.Request.RemoteEndPoint.Address.ToString());
                context.Response.ContentType = "text/plain";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8088/");
        Thread.Sleep(Timeout.Infinite);
    }
}
