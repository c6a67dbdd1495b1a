/*
 * Static helpers that show standard message boxes owned by a TopMost form, so each dialog opens
 * above other windows. When no title is passed, the caption defaults to the localized "INFOMATION"
 * string. ConfirmYesNo returns true only for Yes. The other helpers show an OK box with the icon
 * that matches their name.
 */
using ObdeNix.Common.Internationalization;
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.CustomControls.FormControls
{
    public class CustomMessageBox
    {
        /// <summary>
        /// One owner form for the whole class, reused by every helper except Success.
        /// </summary>
        private static Form _form = new Form() { TopMost = true };

        public static bool ConfirmYesNo(string message, string title = null)
        {
            if(MessageBox.Show(_form, message, title==null?StringResources.Find("INFOMATION"):title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The message goes through string.Format with the default caption; a malformed format
        /// string makes string.Format throw FormatException.
        /// </summary>
        public static bool ConfirmYesNoStringFormat(string message, params object[] paramss)
        {
            return ConfirmYesNo(string.Format(message, paramss));
        }

        public static void Error(string message, string title = null)
        {
            MessageBox.Show(_form, message, title == null ? StringResources.Find("INFOMATION") : title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void Error(Exception ex, string title = null)
        {
            // Only the exception's Message is shown.
            Error(ex.Message, title == null ? StringResources.Find("INFOMATION") : title);
        }

        public static void Success(string message, string title = null)
        {
            // Unlike the other helpers, this one builds a new TopMost owner form on each call
            // instead of using _form.
            MessageBox.Show(new Form() { TopMost = true }, message, title == null ? StringResources.Find("INFOMATION") : title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Info(string message, string title = null)
        {
            MessageBox.Show(_form, message, title == null ? StringResources.Find("INFOMATION") : title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The default caption here is a literal string, not a StringResources lookup, and an
        /// explicit null title is passed through unchanged.
        /// </summary>
        public static void Warning(string message, string title = "Cảnh báo")
        {
            MessageBox.Show(_form, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
