/*
 * Settings for sending mail: sender address and display name, password, and the server host and
 * port.
 */
namespace GalmeRia.TranscranialBrain.Common.Settings
{
    public class MailSettings
    {
        public string Mail { get; set; }
        public string DisplayName { get; set; }
        public string Password { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
    }
}
