/*
 * Shows short messages stacked in the lower right corner of the primary screen. The static helpers
 * choose a type and pass to ShowNotification, which looks for an open form that is not a
 * notification and builds the window on that form's thread. OnLoad places a new window, OnShown
 * adds it to the shared list, stacks the list and starts the close timer. A timer tick or a click
 * closes it, and OnFormClosed removes it from the list and stacks the rest again so no gap is
 * left.
 */
using ObdeNix.ALPR.UserControls.Styles;
using ObdeNix.Common.Internationalization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Forms
{
    /// <summary>
    /// Non-modal message window in the lower right corner of the screen that closes itself after
    /// the given delay (or on a click). The static methods may be called from any thread: the
    /// window is always created on the thread of an open form, so a worker thread never owns it.
    /// Several notifications stack upwards.
    /// </summary>
    public class Notification : Form
    {
        /// <summary>
        /// Picks the colour of the side strip and the title text.
        /// </summary>
        private enum NOTIFICATION_TYPE
        {
            INFO,
            SUCCESS,
            WARNING,
            ERROR
        }

        /// <summary>
        /// Used when a caller passes no delay.
        /// </summary>
        private const int DefaultDelayMilisecond = 3000;
        private const int NotificationWidth = 360;
        private const int NotificationMinHeight = 72;
        /// <summary>
        /// Gap between the screen edge and each notification, and between two notifications.
        /// </summary>
        private const int NotificationSpacing = 6;

        /// <summary>
        /// The notifications on screen, bottom one first. Only touched on the UI thread.
        /// </summary>
        private static readonly List<Notification> _showingNotifications = new List<Notification>();

        /// <summary>
        /// A WinForms timer, so its Tick runs on the thread that owns the window.
        /// </summary>
        private readonly Timer _closeTimer = new Timer();
        private readonly Panel _typePanel = new Panel();
        private readonly Label _titleLabel = new Label();
        private readonly Label _messageLabel = new Label();

        /// <summary>
        /// The public constructor always gives the INFO type; the static helpers are the way to get
        /// the other types.
        /// </summary>
        public Notification(string message, string title, int delayMilisecond = DefaultDelayMilisecond)
            : this(message, title, delayMilisecond, NOTIFICATION_TYPE.INFO)
        {
        }

        private Notification(string message, string title, int delayMilisecond, NOTIFICATION_TYPE type)
        {
            IStyle style = StyleManager.CurrentStyle;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            BackColor = style.DialogContentColor;
            ForeColor = style.DialogContentForeColor;
            Font = new Font(style.FontFamily, style.FontSize);
            Padding = new Padding(0, 0, 8, 6);

            // The strip is added last, so it docks first and runs the full height. The title then
            // spans the rest of the top, and the message fills what remains.
            _typePanel.Dock = DockStyle.Left;
            _typePanel.Width = 6;
            _typePanel.BackColor = GetTypeColor(type);

            _titleLabel.Dock = DockStyle.Top;
            _titleLabel.Height = 26;
            _titleLabel.Padding = new Padding(8, 6, 0, 0);
            _titleLabel.Font = new Font(style.FontFamily, style.FontSize, FontStyle.Bold);
            _titleLabel.Text = title;

            _messageLabel.Dock = DockStyle.Fill;
            _messageLabel.Padding = new Padding(8, 2, 0, 0);
            _messageLabel.Text = message;

            Controls.Add(_messageLabel);
            Controls.Add(_titleLabel);
            Controls.Add(_typePanel);

            // The height grows with the message so that a long text stays readable.
            using (Graphics g = CreateGraphics())
            {
                // Measured at 330 px, the width left beside the strip and padding. A null message
                // is measured as empty text.
                SizeF textSize = g.MeasureString(message ?? string.Empty, Font, NotificationWidth - 30);
                // Example: text measured at 48 px gives 92; a one-line text of about 15 px gives
                // 59, which is raised to the 72 minimum.
                Size = new Size(NotificationWidth, Math.Max(NotificationMinHeight, (int)textSize.Height + 44));
            }

            // Timer.Interval throws on zero or less, so such a delay becomes 1 ms.
            _closeTimer.Interval = Math.Max(1, delayMilisecond);
            _closeTimer.Tick += CloseTimer_Tick;

            // A click on the window or on either label closes it early.
            Click += (s, e) => Close();
            _titleLabel.Click += (s, e) => Close();
            _messageLabel.Click += (s, e) => Close();
        }

        /// <summary>
        /// The window appears without taking focus from the form in use.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        private static Color GetTypeColor(NOTIFICATION_TYPE type)
        {
            switch (type)
            {
                case NOTIFICATION_TYPE.SUCCESS:
                    return Color.FromArgb(55, 159, 26);
                case NOTIFICATION_TYPE.WARNING:
                    return Color.FromArgb(245, 166, 35);
                case NOTIFICATION_TYPE.ERROR:
                    return Color.FromArgb(238, 82, 82);
                default:
                    return Color.FromArgb(31, 118, 175);
            }
        }

        private static string GetTypeTitle(NOTIFICATION_TYPE type)
        {
            switch (type)
            {
                case NOTIFICATION_TYPE.SUCCESS:
                    return StringResources.Find("SUCCESS");
                case NOTIFICATION_TYPE.WARNING:
                    return StringResources.Find("WARNING");
                case NOTIFICATION_TYPE.ERROR:
                    return StringResources.Find("ERROR");
                default:
                    return StringResources.Find("NOTIFICATION");
            }
        }

        #region Static helpers

        public static void Success(string message, int delayMilisecond = DefaultDelayMilisecond)
        {
            ShowNotification(message, NOTIFICATION_TYPE.SUCCESS, delayMilisecond);
        }

        /// <summary>
        /// Takes a resource key and shows its text.
        /// </summary>
        public static void ISuccess(string resourceKey, int delayMilisecond = DefaultDelayMilisecond)
        {
            Success(StringResources.Find(resourceKey), delayMilisecond);
        }

        /// <summary>
        /// Both Invoke variants do the same as their plain forms, since ShowNotification already
        /// moves the work to the UI thread.
        /// </summary>
        public static void SuccessInvoke(string message, int delayMilisecond = DefaultDelayMilisecond)
        {
            ShowNotification(message, NOTIFICATION_TYPE.SUCCESS, delayMilisecond);
        }

        public static void Warning(string message, int delayMilisecond = DefaultDelayMilisecond)
        {
            ShowNotification(message, NOTIFICATION_TYPE.WARNING, delayMilisecond);
        }

        public static void Error(string message, int delayMilisecond = DefaultDelayMilisecond)
        {
            ShowNotification(message, NOTIFICATION_TYPE.ERROR, delayMilisecond);
        }

        /// <summary>
        /// A null exception gives a null message, which is shown as empty text.
        /// </summary>
        public static void Error(Exception ex, int delayMilisecond = DefaultDelayMilisecond)
        {
            Error(ex?.Message, delayMilisecond);
        }

        public static void ErrorInvoke(string message, int delayMilisecond = DefaultDelayMilisecond)
        {
            ShowNotification(message, NOTIFICATION_TYPE.ERROR, delayMilisecond);
        }

        public static void ErrorInvoke(Exception ex, int delayMilisecond = DefaultDelayMilisecond)
        {
            ErrorInvoke(ex?.Message, delayMilisecond);
        }

        /// <summary>
        /// Creates and shows the notification on the thread of an open form; called on that thread
        /// it shows at once, from any other thread it is posted there. With no form open yet
        /// (early start) it shows on the calling thread.
        /// </summary>
        private static void ShowNotification(string message, NOTIFICATION_TYPE type, int delayMilisecond)
        {
            // The window is constructed inside the action, so it belongs to whichever thread runs
            // the action.
            Action show = () => new Notification(message, GetTypeTitle(type), delayMilisecond, type).Show();
            Form uiForm = FindUIForm();
            try
            {
                // With no usable form, or when already on that form's thread, the window is built
                // right away on the calling thread.
                if (uiForm != null && uiForm.InvokeRequired)
                {
                    // BeginInvoke returns at once; the window appears when the UI thread gets to
                    // the posted action.
                    uiForm.BeginInvoke(show);
                }
                else
                {
                    show();
                }
            }
            catch (InvalidOperationException)
            {
                // The form went away between the check and the call (disposed or without a
                // handle); nothing is left to show on.
            }
        }

        /// <summary>
        /// Copies Application.OpenForms under a lock, because the collection can change while
        /// another thread walks it. If the copy fails the result is null. The first form in the
        /// copy that is not a notification, has a handle and is not disposed is returned.
        /// </summary>
        private static Form FindUIForm()
        {
            Form[] forms;
            try
            {
                FormCollection openForms = Application.OpenForms;
                lock (openForms)
                {
                    forms = new Form[openForms.Count];
                    ((ICollection)openForms).CopyTo(forms, 0);
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            foreach (Form form in forms)
            {
                if (form != null && !(form is Notification) && form.IsHandleCreated && !form.IsDisposed)
                {
                    return form;
                }
            }
            return null;
        }

        #endregion

        #region Form events

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Added at the end of the list, so it stacks above those already shown.
            _showingNotifications.Add(this);
            ArrangeNotifications();
            _closeTimer.Start();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Placed before it becomes visible, so it does not flash at the top left.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // A first spot at the bottom right based on its own height; ArrangeNotifications moves
            // it into the stack when it is shown.
            Location = new Point(area.Right - Width - NotificationSpacing, area.Bottom - Height - NotificationSpacing);
            base.OnLoad(e);
        }

        private void CloseTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the tick closes the window only once.
            _closeTimer.Stop();
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _closeTimer.Stop();
            // Removing the window and stacking again moves the ones above it down into its place.
            _showingNotifications.Remove(this);
            ArrangeNotifications();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is not in Controls, so it is disposed here and not by the base.
                _closeTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Example: working area bottom 1040, heights 72 then 92. The first top is 1034 − 72 = 962,
        /// the next bottom becomes 956, and the second top is 956 − 92 = 864.
        /// </summary>
        private static void ArrangeNotifications()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int bottom = area.Bottom - NotificationSpacing;
            foreach (Notification notification in _showingNotifications)
            {
                notification.Location = new Point(area.Right - notification.Width - NotificationSpacing, bottom - notification.Height);
                bottom -= notification.Height + NotificationSpacing;
            }
        }

        #endregion
    }
}
