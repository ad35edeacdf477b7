/*
 * Application settings section holding a single endpoint string.
 */
namespace GalmeRia.TranscranialBrain.Common.Settings
{
    public class AppSettings
    {
        public string Endpoint { get; set; }
    }
}
