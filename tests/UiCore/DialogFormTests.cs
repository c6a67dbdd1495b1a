/*
 * Drives a real DialogForm holding a stub content control, and checks which content callbacks it
 * calls and when: FormOpening, SaveClicked, IsCancel, CancelClicked and FormClosing. The opening
 * and closing callbacks run only while window messages are processed, so each test pumps the queue
 * on its own thread with Pump before it asserts. IsShowing is checked next to the callback counts
 * to show whether the dialog really closed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Interfaces;
using Xunit;

namespace Tests.UiCore
{
    /// <summary>
    /// The dialog protocol of DialogForm: Save closes only when the content accepts, Cancel only
    /// when the content allows it, and a content may close its dialog while it opens.
    /// </summary>
    public class DialogFormTests
    {
        /// <summary>
        /// Counts every callback and returns results the test can set, so one instance can be
        /// turned from rejecting to accepting halfway through a test.
        /// </summary>
        private class TestContent : UserControl, IDialogContentUserControl, ISettingFooterToolbarAction
        {
            public bool SaveResult;
            public bool CancelResult;
            /// <summary>
            /// When set, FormOpening calls Dialog.Close from inside the opening callback.
            /// </summary>
            public bool CloseWhileOpening;
            public int SaveCount, CancelCount, OpeningCount, ClosingCount;

            public string DialogTitle => "TEST_DIALOG";
            public int DialogWidth => 300;
            public int DialogHeight => 120;
            public IDialog Dialog { get; set; }
            public void FormOpening()
            {
                OpeningCount++;
                if (CloseWhileOpening)
                {
                    Dialog.Close();
                }
            }
            public void FormClosing() { ClosingCount++; }
            public UserControl GetSelfControl() { return this; }
            public void ApplyButtonClicked() { }
            public void CancelClicked() { CancelCount++; }
            public void CloseClicked() { }
            public bool IsCancel() { return CancelResult; }
            public bool SaveClicked() { SaveCount++; return SaveResult; }
        }

        /// <summary>
        /// Processes pending messages every 10 ms until the condition holds or the timeout passes.
        /// The condition is checked only after one pass, so Pump(() =&gt; false, 100) just
        /// processes messages for about 100 ms.
        /// </summary>
        private static void Pump(Func<bool> until, int timeoutMs = 3000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (!until() && DateTime.Now < end);
        }

        [Fact]
        public void SaveClosesOnlyWhenTheContentAccepts()
        {
            var content = new TestContent { SaveResult = false };
            using (var dialog = new DialogForm(content, "SAVE", true, false))
            {
                // The constructor hands the dialog to the content before it is shown.
                Assert.Same(dialog, content.Dialog);
                dialog.Show();
                Pump(() => content.OpeningCount > 0);
                Assert.Equal(1, content.OpeningCount);

                dialog.SaveClick();
                // A short fixed pump gives a rejected save the chance to close the dialog, which
                // it must not take.
                Pump(() => false, 100);
                Assert.Equal(1, content.SaveCount);
                // SaveClicked returned false, so the dialog stays open and FormClosing is not
                // called.
                Assert.True(dialog.IsShowing);
                Assert.True(dialog.Visible);
                Assert.Equal(0, content.ClosingCount);

                content.SaveResult = true;
                dialog.SaveClick();
                Pump(() => !dialog.IsShowing);
                Assert.False(dialog.IsShowing);
                // The accepted save closes the dialog, with exactly one FormClosing call.
                Assert.Equal(1, content.ClosingCount);
            }
        }

        [Fact]
        public void CancelClosesOnlyWhenTheContentAllowsIt()
        {
            var content = new TestContent { CancelResult = false };
            using (var dialog = new DialogForm(content, "SAVE", true, false))
            {
                // This makes the Cancel button the form's CancelButton, so PerformClick goes
                // through the cancel path.
                dialog.SetCancelButton(DIALOG_BUTTON_ENUM.CANCEL);
                dialog.Show();
                Pump(() => content.OpeningCount > 0);

                dialog.CancelButton.PerformClick();
                Pump(() => false, 100);
                Assert.True(dialog.IsShowing);
                // IsCancel returned false and CancelClicked was not called at all, so IsCancel is
                // asked before CancelClicked.
                Assert.Equal(0, content.CancelCount);

                content.CancelResult = true;
                dialog.CancelButton.PerformClick();
                Pump(() => !dialog.IsShowing);
                Assert.False(dialog.IsShowing);
                Assert.Equal(1, content.CancelCount);
                // The cancel path calls CancelClicked once and never calls SaveClicked.
                Assert.Equal(0, content.SaveCount);
            }
        }

        [Fact]
        public void ContentMayCloseItsDialogWhileOpening()
        {
            var content = new TestContent { CloseWhileOpening = true };
            using (var dialog = new DialogForm(content, "BACK", false))
            {
                dialog.Show();
                Pump(() => !dialog.IsShowing);
                Assert.Equal(1, content.OpeningCount);
                Assert.False(dialog.IsShowing);
                // Closing from inside FormOpening still ends with exactly one opening call and one
                // closing call.
                Assert.Equal(1, content.ClosingCount);
            }
        }

        /// <summary>
        /// Mono's Application.Exit disposes each window without its closed event: a dialog behind
        /// the one that applied a downloaded configuration is then no longer showing, so that one's
        /// closing does not show it again.
        /// </summary>
        [Fact]
        public void ADialogDisposedWhileShowingIsNoLongerShowing()
        {
            var content = new TestContent();
            var dialog = new DialogForm(content, "SAVE", true, false);
            dialog.Show();
            Pump(() => content.OpeningCount > 0);
            dialog.Dispose();
            // Dispose alone, with no Close, clears IsShowing.
            Assert.False(dialog.IsShowing);
        }
    }
}
