/*
 * Sends mail through MailKit using the host, port, account and password from MailSettings. The
 * three-argument IEmailSender method forwards to the overload with a null attachment list. That
 * overload builds a MimeMessage with an HTML body and copies each non-empty uploaded file into
 * memory as an attachment. It then connects with STARTTLS, authenticates, sends and disconnects,
 * using a new SMTP client for each message.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using MailKit.Net.Smtp;
using MailKit.Security;
using GalmeRia.TranscranialBrain.Common.Settings;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Identity.UI.Services;
using Microsoft.Extensions.Options;
using MimeKit;

namespace GalmeRia.TranscranialBrain.Infra.Email.Imp
{
    public class EmailSender : IEmailSender
    {
        private readonly IOptions<MailSettings> _mailSettings;

        public EmailSender(IOptions<MailSettings> mailSettings)
        {
            _mailSettings = mailSettings;
        }

        public async Task SendEmailAsync(string email, string subject, string message)
        {
            await SendEmailAsync(email, subject, message, null);
        }

        public async Task SendEmailAsync(string toEmail, string subject, string body, List<IFormFile> attachments)
        {
            var email = new MimeMessage();
            // The configured address is both the sender and, below, the SMTP login name.
            email.Sender = MailboxAddress.Parse(_mailSettings.Value.Mail);
            email.To.Add(MailboxAddress.Parse(toEmail));
            email.Subject = subject;
            var builder = new BodyBuilder();
            if (attachments != null)
            {
                byte[] fileBytes;
                foreach (var file in attachments)
                {
                    // Files of zero length are skipped rather than attached empty.
                    if (file.Length > 0)
                    {
                        using var ms = new MemoryStream();
                        file.CopyTo(ms);
                        fileBytes = ms.ToArray();
                        builder.Attachments.Add(file.FileName, fileBytes, ContentType.Parse(file.ContentType));
                    }
                }
            }

            builder.HtmlBody = body;
            email.Body = builder.ToMessageBody();

            using var smtp = new SmtpClient();
            // Connecting and authenticating block the thread; only the send itself is awaited.
            smtp.Connect(_mailSettings.Value.Host, _mailSettings.Value.Port, SecureSocketOptions.StartTls);
            smtp.Authenticate(_mailSettings.Value.Mail, _mailSettings.Value.Password);
            await smtp.SendAsync(email);
            smtp.Disconnect(true);
        }

    }
}
