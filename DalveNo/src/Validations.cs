/*
 * KeyPress handlers discard disallowed keystrokes by setting Handled, while Validating handlers
 * take the field text as an extra argument and cancel the focus change when it fails a pattern.
 */
using System;
using System.Windows.Forms;

namespace DalveNo
{
    public class Validations
    {
        public void CheckNumeric(object sender, KeyPressEventArgs e)
        {
            // Digits, backspace (8) and '.' (46) pass; any other key shows a message and is
            // discarded.
            if (!Char.IsDigit(e.KeyChar) && (Convert.ToInt32(e.KeyChar) != 8) && (Convert.ToInt32(e.KeyChar) != 46))
            {
                MessageBox.Show("Please Enter Numbers Only");
                e.Handled = true;
            }

        }
        public void IsValidEmail(object sender, System.ComponentModel.CancelEventArgs e, string Email)
        {
            string ValidEmail = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" + @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]" + @"+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";

            System.Text.RegularExpressions.Regex RE = new System.Text.RegularExpressions.Regex(ValidEmail);
            // Empty text skips the pattern, so the field stays optional.
            if (Email != "" && !RE.IsMatch(Email))
            {
                // Cancelling the Validating event keeps focus on the field until the text matches
                // or is left blank.
                e.Cancel = true;
                MessageBox.Show("Invalid Email Address.This Feild Can be Left Blank");
            }

        }
        public void ValidateMobileNuber(object sender, System.ComponentModel.CancelEventArgs e,string number)
        {
            System.Text.RegularExpressions.Regex ValidMobileNumber = new System.Text.RegularExpressions.Regex("^[0-9][0-9]{9}");
            // The pattern is anchored only at the start, so it accepts any text beginning with ten
            // digits; the length check then rejects extras, e.g. "98765432101" fails while
            // "9876543210" passes; empty text fails.
            if (!(ValidMobileNumber.IsMatch(number)) || (number.Length>10))
            {
                e.Cancel=true;
                MessageBox.Show("Mobile Number Should not be less than 10 Digit.(Required Mobile Number Is Denoted By Star) ");
            }
        }
        public void ValidateNumericWithDecimal(object sender, KeyPressEventArgs e)
        {
            // Code 46 is '.', so digits, backspace and the period pass, without a message.
            if (!(Char.IsDigit(e.KeyChar) || (Convert.ToInt32(e.KeyChar) == 8) || ((Convert.ToInt32(e.KeyChar) == 46) && (e.KeyChar == '.'))))
            {
                e.Handled = true;
            }

        }
    }
}
