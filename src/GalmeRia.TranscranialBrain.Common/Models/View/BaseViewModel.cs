/*
 * Generic base holding a record Id, which is virtual so subclasses can override it to attach
 * attributes.
 */
namespace GalmeRia.TranscranialBrain.Common.Models.View
{
    public class BaseViewModel<T>
    {
        public virtual T Id { get; set; }
    }
}
