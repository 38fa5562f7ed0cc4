/*
 * Sends a given password to a given address as an HTML email over SMTP on port 587 with SSL.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Net.Mail;
using System.Net;

public class mono_gmail : MonoBehaviour
{

    public void EnviarPass(string UsMail, string UsPass)
    {
        using SmtpClient clienteSmtp = new SmtpClient("smtp.live.com");

        using MailMessage Message = new MailMessage();


        Message.From = new MailAddress("game-mailer@mail.example");
        Message.To.Add(UsMail);
        Message.Subject = "App AniBowlin";
        Message.IsBodyHtml = true; //to make message body as html  
        // Encoded because the body is HTML, so characters such as < or & in the password show
        // literally.
        string correoX = "Pass: " + WebUtility.HtmlEncode(UsPass);
        Message.Body = correoX;
        clienteSmtp.Port = 587;
        clienteSmtp.UseDefaultCredentials = false;
        clienteSmtp.Credentials = new System.Net.NetworkCredential("game-mailer@mail.example", "YOUR_SMTP_PASSWORD");
        clienteSmtp.EnableSsl = true;


        // Blocking send; an SMTP failure throws to the caller.
        clienteSmtp.Send(Message);



    }



}
