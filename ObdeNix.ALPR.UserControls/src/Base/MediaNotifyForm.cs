/*
 * A form that runs a stored callback each time it receives window message 953, and then passes
 * every message on to the default handling.
 */
using System;
using System.Windows.Forms;

namespace ObdeNix.ALPR.UserControls.Base
{
    public class MediaNotifyForm : Form
    {
        private Action progressWhenPlayDone;

        public MediaNotifyForm(Action runThis)
        {
            progressWhenPlayDone = runThis;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 953 && progressWhenPlayDone != null)
            {
                progressWhenPlayDone();
            }
            base.WndProc(ref m);
        }
    }
}
