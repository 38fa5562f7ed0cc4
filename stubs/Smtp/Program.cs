// Stands in for the mail server smtp.live.com that mono_gmail sends through: port 587, STARTTLS,
// AUTH for one account, and each message received saved raw as an .eml file in a folder.
// Usage: Smtp USER PASSWORD FOLDER [PFX]  (PFX, or env SMTP_PFX: the certificate for smtp.live.com)
using System.Buffers;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using SmtpServer;
using SmtpServer.Authentication;
using SmtpServer.Protocol;
using SmtpServer.Storage;

string usuario = args[0], clave = args[1], carpeta = args[2];
var certificado = X509CertificateLoader.LoadPkcs12FromFile(args.Length > 3 ? args[3] : Environment.GetEnvironmentVariable("SMTP_PFX"), null);
Directory.CreateDirectory(carpeta);

var opciones = new SmtpServerOptionsBuilder()
    .ServerName("smtp.live.com")
    .Endpoint(e => e.Endpoint(new IPEndPoint(IPAddress.Loopback, 587)).IsSecure(false).Certificate(certificado).AuthenticationRequired(true))
    .Build();
var servicios = new SmtpServer.ComponentModel.ServiceProvider();
servicios.Add(new DelegatingUserAuthenticator((u, p) => u == usuario && p == clave));
servicios.Add(new Buzon(carpeta));
Console.WriteLine("smtp.live.com stand-in on port 587, mail to " + carpeta);
await new SmtpServer.SmtpServer(opciones, servicios).StartAsync(CancellationToken.None);

class Buzon(string carpeta) : MessageStore
{
    public override async Task<SmtpResponse> SaveAsync(ISessionContext contexto, IMessageTransaction transaccion, ReadOnlySequence<byte> mensaje, CancellationToken cancelar)
    {
        string ruta = Path.Combine(carpeta, DateTime.UtcNow.ToString("yyyyMMdd-HHmmss-fffffff") + ".eml");
        await File.WriteAllBytesAsync(ruta, mensaje.ToArray(), cancelar);
        Console.WriteLine("saved " + ruta);
        return SmtpResponse.Ok;
    }
}
