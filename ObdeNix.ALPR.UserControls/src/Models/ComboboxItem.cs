/*
 * Pairs a value with display text for combo boxes: ToString shows the text, while Equals matches
 * items by value alone.
 */
using System;

namespace ObdeNix.ALPR.UserControls.Models
{
    public class ComboboxItem<T>
    {
        public T Value { get; set; }

        public string Text { get; set; }

        public ComboboxItem(T value, string text)
        {
            this.Value = value;
            this.Text = text;
        }

        public override string ToString()
        {
            return Text;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            ComboboxItem<T> item = obj as ComboboxItem<T>;

            if (item == null)
            {
                return false;
            }
            // Two items with equal values but different texts compare equal, and a null Value on
            // the argument throws NullReferenceException.
            return (item.Value.Equals(Value));
        }
    }
}
