/*
 * Holds an enum member's integer value, name and display name, and chooses which text ToString
 * returns; the parameterless constructor makes it return the name.
 */
namespace GalmeRia.TranscranialBrain.Common.Models
{
    public class EnumExpand
    {
        private int _value;
        private bool _toStringMethodIsDisplayName;
        public EnumExpand() : this(false)
        {
        }
        private string _text = "";
        private string _description = "";
        public EnumExpand(bool toStringMethodIsDisplayName)
        {
            _toStringMethodIsDisplayName = toStringMethodIsDisplayName;
        }
        public int Value { get { return _value; } set { _value = value; } }
        public string Text { get { return _text; } set { _text = value; } }
        public string DisplayName { get { return GetDisplayNameText; } set { _description = value; } }
        /// <summary>
        /// An empty or null display name falls back to Text, then to "". For example, Text "Male"
        /// with DisplayName "" reads back as "Male", so the getter need not return what the setter
        /// stored.
        /// </summary>
        string GetDisplayNameText => string.IsNullOrEmpty(_description) ? _text ?? "" : _description;

        public override string ToString()
        {
            if (_toStringMethodIsDisplayName)
                return GetDisplayNameText;
            else
                return _text ?? "";
        }
    }


}
