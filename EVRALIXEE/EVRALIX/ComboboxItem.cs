/*
 * Pairs display text with any value for list controls, which show an item through ToString, here
 * Text.
 */
namespace EVRALIX
{
    public class ComboboxItem
    {
        string _text;
        object _value;
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public ComboboxItem()
        {

        }
        public ComboboxItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        /// <summary>
        /// Both Text and Value become the decimal string of id, so Value holds a string, not an
        /// int.
        /// </summary>
        public ComboboxItem(int id)
        {
            string item = id.ToString();
            Text = item;
            Value = item;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
