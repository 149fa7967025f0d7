using System;
using BribeVan.Drawing;

namespace BribeVan.Presentation
{
    public sealed class Toast
    {
        static Toast()
        { 
        }

        private static void InitializeControls()
        {
            dialog = new PopupDialog();
            // AutoClose is what lets the dialog close on the timeout without any user action.
            dialog.CloseMode = PopupDialogCloseMode.AutoClose;
            dialog.BgTransparent = true;

            lblMsg = new Label();
            lblMsg.AutoSize = true;
        }

        /// <summary>
        /// A short duration.
        /// </summary>
        public const uint ShortDuration = 1000;

        /// <summary>
        /// A normal duration.
        /// </summary>
        public const uint NormalDuration = 3000;

        /// <summary>
        /// A long duration.
        /// </summary>
        public const uint LongDuration = 5000;

        private static PopupDialog dialog;
        private static Label lblMsg;

        /// <summary>
        /// Shows a toast with the specified message.
        /// </summary>
        /// <param name="message">A <see cref="System.String"/> that represents the message.</param>
        public static void Show(string message)
        {
            Toast.Show(message, Toast.NormalDuration);
        }

        /// <summary>
        /// Shows a toast with the specified message and the specified duration.
        /// </summary>
        /// <param name="message">A <see cref="System.String"/> that represents the message.</param>
        /// <param name="duration">A <see cref="System.UInt32"/> that represents the duration.</param>
        public static void Show(string message, uint duration)
        {
            // A null owner is passed through unchanged to ShowDialog.
            Toast.Show(null, message, duration);
        }

        /// <summary>
        /// Shows a toast with the specified owner, message and the specified duration.
        /// </summary>
        /// <param name="owner">A <see cref="BribeVan.Presentation.IMzWindow"/> that represents the owner of message.</param>
        /// <param name="message">A <see cref="System.String"/> that represents the message.</param>
        /// <param name="duration">A <see cref="System.UInt32"/> that represents the duration.</param>
        public static void Show(IMzWindow owner, string message, uint duration)
        {
            // The dialog and label are rebuilt on every call, so each toast starts from fresh
            // control state and never inherits settings from the previous one.
            Toast.InitializeControls();
            Toast.lblMsg.Text = message;
            // The text is forced to white on every call, whatever colour the label had before.
            Toast.lblMsg.ForeColor = System.Drawing.Color.White;
            Toast.dialog.MainView = Toast.lblMsg;
            Toast.dialog.AutoCloseTimeOut = duration;
            // The dialog closes itself after the duration, given in the same unit as ShortDuration
            // (1000), NormalDuration (3000) and LongDuration (5000).
            Toast.dialog.ShowDialog(owner);
        }
    }
}
