/*
 * Pairs display text with a 16-bit value; ToString returns Text, so a ComboBox lists it.
 */
using System;

namespace Garnovex.Mobile
{
    public class ComboboxItem
    {
        public string Text { get; set; }
        public Int16 Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
