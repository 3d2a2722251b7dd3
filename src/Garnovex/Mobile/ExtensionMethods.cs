/*
 * Extension helpers that select a ComboBox item by its ValueMember property and capitalize a
 * string's first character.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace Garnovex.Mobile
{
    public static class ExtensionMethods
    {
        public static void SelectItemByValue(this ComboBox cbo, string value)
        {
            for (int i = 0; i < cbo.Items.Count; i++)
            {
                // Reflection reads the property named by ValueMember from each item, and its value
                // is compared as text, so a value of 3 matches "3".
                PropertyInfo property = cbo.Items[i].GetType().GetProperty(cbo.ValueMember);

                if (property != null)
                {
                    if (Convert.ToString(property.GetValue(cbo.Items[i], null)) == value)
                    {
                        cbo.SelectedIndex = i;
                        // The first match wins; with no match, SelectedIndex stays as it was.
                        break;
                    }
                }
            }
        }

        public static string UppercaseFirstLetter(this string value)
        {
            // "abc" becomes "Abc", and an empty string comes back unchanged.
            if (value.Length > 0)
            {
                char[] array = value.ToCharArray();
                array[0] = char.ToUpper(array[0]);
                return new string(array);
            }

            return value;
        }
    }
}
