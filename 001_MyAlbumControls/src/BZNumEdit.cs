using System;
using System.Globalization;
using System.Windows.Forms;

namespace MyAlbum.Controls
{
    public enum NumEditType
    {
        Integer,
        PositiveInteger,
        PositiveSmallInteger
    }

    /// <summary>
    /// A text box for numbers: typing is limited to what InputType allows, and the typed-value
    /// properties read the text, an empty or partial entry reading as 0.
    /// </summary>
    public class BZNumEdit : TextBox
    {
        private NumEditType inputType = NumEditType.Integer;

        public NumEditType InputType
        {
            get { return inputType; }
            set { inputType = value; }
        }

        public decimal DecimalValue
        {
            get
            {
                decimal value;
                return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) ? value : 0;
            }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        public decimal CurrencyValue
        {
            get { return DecimalValue; }
            set { DecimalValue = value; }
        }

        public long LargeIntegerValue
        {
            get { return (long)Math.Truncate(Math.Max(long.MinValue, Math.Min(long.MaxValue, DecimalValue))); }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        public int IntegerValue
        {
            get { return (int)Math.Max(int.MinValue, Math.Min(int.MaxValue, LargeIntegerValue)); }
            set { LargeIntegerValue = value; }
        }

        public short SmallIntegerValue
        {
            get { return (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, LargeIntegerValue)); }
            set { LargeIntegerValue = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Only digits, and a leading minus sign for signed input; control keys pass.
            bool minus = e.KeyChar == '-' && inputType == NumEditType.Integer && SelectionStart == 0;
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !minus)
            {
                e.Handled = true;
            }
            base.OnKeyPress(e);
        }
    }
}
