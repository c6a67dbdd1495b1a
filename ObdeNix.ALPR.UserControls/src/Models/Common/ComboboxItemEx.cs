/*
 * Wraps a value with display text, plus two optional icons and their click handlers, as one
 * combobox item. ToString supplies the text the list shows, and Equals matches items by Value
 * alone.
 */
using System;
using System.Drawing;

namespace ObdeNix.ALPR.UserControls.Models.Common
{
    public class ComboboxItemEx<T>
    {
        public T Value { get; set; }

        public string Text { get; set; }

        public Image Icon1 { get; set; } = null;
        public Image Icon2 { get; set; } = null;

        public Action<object> Icon1Click { get; set; } = null;
        public Action<object> Icon2Click { get; set; } = null;

        public ComboboxItemEx(T value, string text)
        {
            Value = value;
            Text = text;
        }

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Two items with the same Value but different Text or icons count as equal. Null or an
        /// object of another type returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }
            var item = obj as ComboboxItemEx<T>;
            if(item == null)
            {
                return false;
            }
            return item.Value.Equals(Value);
        }
    }
}
