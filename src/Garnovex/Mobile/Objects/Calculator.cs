using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Garnovex.Mobile.Objects
{
    /// <summary>
    /// On-screen calculator: digits, + - * /, = and C, worked left to right.
    /// </summary>
    public class Calculator : Form
    {
        private TextBox display;
        /// <summary>
        /// total is the running result, and pending is the operator waiting for its second operand,
        /// empty when there is none. newEntry makes the next digit start a new number.
        /// </summary>
        private double total;
        private string pending = string.Empty;
        private bool newEntry = true;

        public Calculator()
        {
            this.Text = "Hesap Makinesi";
            this.ClientSize = new Size(240, 294);
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            display = new TextBox();
            display.ReadOnly = true;
            display.TextAlign = HorizontalAlignment.Right;
            display.Text = "0";
            display.SetBounds(5, 5, 230, 24);
            this.Controls.Add(display);

            string[] keys = { "7", "8", "9", "/", "4", "5", "6", "*", "1", "2", "3", "-", "0", ".", "=", "+", "C" };
            for (int i = 0; i < keys.Length; i++)
            {
                Button button = new Button();
                button.Text = keys[i];
                // Four columns 58 px apart and rows 50 px apart. "C", at index 16, lands at (5,
                // 235) and ends at 281, inside the 294 px height.
                button.SetBounds(5 + (i % 4) * 58, 35 + (i / 4) * 50, 54, 46);
                button.Click += new EventHandler(KeyClick);
                this.Controls.Add(button);
            }
        }

        private void KeyClick(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            if (key == "C")
            {
                total = 0;
                pending = string.Empty;
                newEntry = true;
                display.Text = "0";
            }
            else if (char.IsDigit(key[0]) || key == ".")
            {
                if (newEntry)
                {
                    // A leading "." starts the number as "0.".
                    display.Text = key == "." ? "0" : string.Empty;
                    newEntry = false;
                }
                // A second decimal point in the same number is ignored.
                if (key != "." || display.Text.IndexOf('.') < 0) display.Text += key;
            }
            else
            {
                // Work is strictly left to right, so 2+3*4 gives 20. Dividing by zero gives
                // infinity rather than throwing. Two operators in a row apply the first to the
                // shown value: 5 + * gives 10.
                double value = double.Parse(display.Text, CultureInfo.InvariantCulture);
                switch (pending)
                {
                    case "+": total += value; break;
                    case "-": total -= value; break;
                    case "*": total *= value; break;
                    case "/": total /= value; break;
                    // With no pending operator, the entered value becomes the total, as after "="
                    // or "C".
                    default: total = value; break;
                }
                pending = key == "=" ? string.Empty : key;
                newEntry = true;
                display.Text = total.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
