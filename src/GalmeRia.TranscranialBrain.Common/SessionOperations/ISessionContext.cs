/*
 * The logged-in user's id and e-mail; BaseBusiness stamps the e-mail onto records.
 */
namespace GalmeRia.TranscranialBrain.Common.SessionOperations
{
    public interface ISessionContext
    {
        string LoginId { get; set; }
        string Email { get; set; }
    }
}
