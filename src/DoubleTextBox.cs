/*
 * Restricts a TextBox to unsigned decimal text with at most one point. OnKeyDown swallows any key
 * that neither IsAllowedKey nor IsAllowedNonNumericKey accepts. Text that still gets in, through
 * the Text setter or any other change, is passed through RemoveNonNumbers. An emptied field is
 * reset to "0" with everything selected, and a field left empty or holding only "." becomes "0"
 * when focus leaves.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RetainMaster
{
    class DoubleTextBox : TextBox
    {
        /// <summary>
        /// Unit types of the heel soil dialog fields.
        /// </summary>
        public enum DoubleType
        {
            Length = Constants.heightDecimalUnit,
            Angle = Constants.slopeSymbolUnit,
            Density = Constants.densityUnit,
            Weight = Constants.efpUnit
        }

        public DoubleTextBox()
        {
            TextChanged += OnTextChanged;
            KeyDown += OnKeyDown;
        }

        /// <summary>
        /// Hides TextBox.Text so that values assigned through this type are scrubbed before
        /// display; the getter returns the base text unchanged.
        /// </summary>
        public new string Text
        {
            set
            {
                base.Text = RemoveNonNumbers(value);
            }
            get
            {
                return base.Text;
            }
        }

        bool IsAllowedKey(Key inKey)
        {
            if (inKey == Key.Escape) return true;
            // A lone "." is turned into "0" on Return. The false result does not block the key,
            // because OnKeyDown still accepts Return as a non-numeric key.
            if (base.Text == "." && inKey == Key.Return)
            {
                base.Text = "0";
                return false;
            }
            if ((inKey < Key.D0 || inKey > Key.D9) && inKey != Key.Decimal && inKey != Key.OemPeriod && (inKey < Key.NumPad0 || inKey > Key.NumPad9)) return false;
            // A second point is refused unless the current selection contains the existing one,
            // since typing replaces the selection.
            if ((inKey == Key.Decimal || inKey == Key.OemPeriod) &&
                Text.Contains('.') && !SelectedText.Contains('.')) return false;
            return true;
        }

        bool IsAllowedNonNumericKey(Key inKey)
        {
            if (inKey == Key.Delete || inKey == Key.Back || inKey == Key.Tab || inKey == Key.Return || inKey == Key.OemEnlw) return true;
            return false;
        }

        string RemoveNonNumbers(string inString)
        {
            StringBuilder result = new StringBuilder();
            string s = "";
            foreach (char c in inString.ToCharArray())
            {
                s = c.ToString();
                // Minus signs, group separators and any point after the first are dropped:
                // "-1,234.5.6" becomes "1234.56".
                if (System.Text.RegularExpressions.Regex.IsMatch(s, "^[0-9.]*$") && !(s == "." && result.ToString().Contains('.'))) result.Append(s);
            }
            return result.ToString();
        }

        protected void OnKeyDown(object sender, KeyEventArgs e)
        {
            e.Handled = !IsAllowedKey(e.Key) && !IsAllowedNonNumericKey(e.Key);
        }
        protected void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Catches characters the key filter cannot, such as pasted text.
            base.Text = RemoveNonNumbers(this.Text);

            // If field is empty, set it to zero
            if (base.Text == "")
            {
                base.Text = "0";
                this.SelectAll();
            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            if (base.Text == "" || base.Text == ".") base.Text = "0";
            base.OnLostFocus(e);
        }
    }
}
