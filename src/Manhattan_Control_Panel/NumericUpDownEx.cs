/*
 * Extends the WinForms NumericUpDown so that, while unfocused, its text shows either a label
 * looked up from the Tag string or the value followed by Unit. While focused, it shows the bare
 * value, fully selected. OnEnter sets noLabel and OnLeave clears it and reruns UpdateEditText, so
 * focus changes switch between the two views. The Enter key is swallowed and turned into a Tab,
 * and both '.' and ',' type the current culture's decimal separator. Assigned values are clamped
 * to Minimum..Maximum, and once the control is created each text refresh also rounds the value to
 * Increment.
 */
using System.Windows.Forms;
using System.Globalization;
using System;

namespace Manhattan_Control_Panel
{
    public class NumericUpDownEx: NumericUpDown
    {
        public string Unit { get; set; }

        private bool noLabel = false;

        public NumericUpDownEx() : base()
        {
        }


        protected override void OnKeyUp(KeyEventArgs e)
        {
            // ignore enter
            if (e.KeyCode == Keys.Return)
            {
                // On key up, Return sends a Tab, which moves focus to the next control and so
                // fires OnLeave, restoring the labelled text.
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
            base.OnKeyUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // ignore enter
            if (e.KeyCode == Keys.Return)
            {
                // Return is suppressed on key down too, so it never reaches the base control; the
                // focus move happens only in OnKeyUp.
                e.Handled = e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // ignore . and , and replace it with local separator
            if (e.KeyChar.Equals('.') || e.KeyChar.Equals(','))
            {
                // Takes the first character of the culture's separator, so under a comma culture
                // typing '.' enters ','.
                e.KeyChar = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToCharArray()[0];
            }
            base.OnKeyPress(e);
        }

        private decimal RoundToSignificance(decimal value, int decimalPlace)
        {
            // Before the control is created, the value is returned unchanged, with no truncation
            // or rounding.
            if (Created)
            {
                decimal power = (decimal)Math.Pow(10d, decimalPlace);
                // Truncates to decimalPlace digits, then snaps to the nearest Increment multiple:
                // with decimalPlace 1 and Increment 0.5, 2.87 gives Truncate(28.7) / 10 = 2.8,
                // then Round(5.6) = 6, times 0.5 = 3.0.
                value = Math.Truncate(value * power) / power;
                return Math.Round(value / Increment, 0) * Increment;
            }
            else
                return value;
        }

        protected override void UpdateEditText()
        {
            string updated_value;
            if (DecimalPlaces == 0)
            {
                // Assigning through the clamping Value setter keeps the rounded result within
                // Minimum..Maximum.
                Value = RoundToSignificance(Value, 0);
                updated_value = Value.ToString();
            }
            else if (DecimalPlaces == 1)
            {
                Value = RoundToSignificance(Value, 1);
                updated_value = Value.ToString("0.0");
            }
            else
            {
                Value = RoundToSignificance(Value, 2);
                updated_value = Value.ToString("0.00");
            }
            // While focused, only the number is shown, so the user edits a plain value with no
            // label or unit.
            if (noLabel)
            {
                Text = updated_value;
                return;
            }
            // update used string representation if available
            if (Tag != null)
            {
                // Tag must hold a string of "value=label" entries separated by ';'. An entry whose
                // value part equals the formatted number supplies the text, so "0=Off" shows Off
                // for 0. Entries without exactly one '=' are skipped.
                string[] items = ((string)Tag).Split(';');
                foreach (var item in items)
                {
                    string[] labelvalue = item.Split('=');
                    if ((labelvalue.Length == 2) && labelvalue[0] == updated_value)
                    {
                        Text = labelvalue[1];
                        return;
                    }
                }
            }
            // use default label on exit
            Text = updated_value + " " + Unit;
        }

        public delegate void SelectTextDelegate();

        public void SelectText()
        {
            // When called from another thread, the method re-runs itself on the control's UI
            // thread through Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new SelectTextDelegate(SelectText));
            }
            else
            {
                this.Select(0, Text.Length);
            }

        }

        protected override void OnEnter(EventArgs e)
        {
            noLabel = true;

            // update edit text to value only and invoke text selection
            Text = Value.ToString();
            base.OnEnter(e);
            // Selection is queued with BeginInvoke, so it runs after the current focus handling
            // completes.
            BeginInvoke(new SelectTextDelegate(SelectText));
        }

        protected override void OnLeave(EventArgs e)
        {
            noLabel = false;
            // With noLabel cleared, this refresh rounds the value and restores the label or unit
            // text.
            UpdateEditText();
            base.OnLeave(e);
        }

        // Override the Value property, so assigned values are clamped to the allowed range.
        public new decimal Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                // Out-of-range values are pinned to the nearest bound instead of reaching
                // base.Value, which rejects them. For example, with Maximum 100, assigning 150
                // stores 100.
                if (value > Maximum)
                    base.Value = Maximum;
                else if (value < Minimum)
                    base.Value = Minimum;
                else
                    base.Value = value;
            }
        }
    }
}
