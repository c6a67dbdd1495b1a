/*
 * Pairs a value with its display text for a combo box; ToString returns the text and Equals
 * compares only the values.
 */
namespace ObdeNix.ALPR.UserControls.Models
{
    public class ComboboxItem<T>
    {
        public T Value { get; set; }
        public string Text { get; set; }
        public ComboboxItem(T value, string text)
        {
            Value = value;
            Text = text;
        }

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Two items with the same Value but different Text are equal. The argument's Value.Equals
        /// is the one called, so that Value must not be null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ComboboxItem<T> comboboxItem = obj as ComboboxItem<T>;
            if (comboboxItem == null)
                return false;
            else
                return comboboxItem.Value.Equals(this.Value);
        }
    }
}
