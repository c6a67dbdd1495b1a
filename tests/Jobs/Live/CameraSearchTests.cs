/*
 * Drives the live view through its camera list, its main search dialog and its full-screen switch,
 * using two FILE cameras made by LiveCameras. Private controls and handlers are reached by
 * reflection through LiveCameras.Field and LiveCameras.Call. The tree search is run by calling the
 * Enter-key handler directly. The modal search dialog is answered by a WinForms timer running on
 * the same message loop, and the window that opens is checked through ALPRViewModel's list of
 * multi-screen views. Leaving the using block runs LiveCameras.Dispose, which closes any view
 * windows still open and deletes the cameras.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.CustomControls.FormControls;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.Views.ALPR;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Live
{
    /// <summary>
    /// Searching the camera tree, opening a searched camera on a screen,
    /// and the sidebar in full-screen mode.
    /// </summary>
    [Collection("Program")]
    public class CameraSearchTests
    {
        /// <summary>
        /// Shared fixture of the "Program" collection; MainForm is the running program's main
        /// window.
        /// </summary>
        private readonly ProgramFixture _program;

        public CameraSearchTests(ProgramFixture program)
        {
            _program = program;
        }

        [Fact]
        public void TheTreeIsSearchedAndAFoundCameraOpensOnAScreen()
        {
            using (LiveCameras cameras = new LiveCameras())
            {
                Camera front = cameras.Add("front");
                Camera gate = cameras.Add("gate");
                // The cast below assumes MainContent is the ALPR view once Open has run; if it is
                // not, the cast throws InvalidCastException.
                ALPRViewModel.Instance.Open();
                ALPRViewModel.Instance.UpdateWhenSettingChanged();
                ALPRViewUserControl alprView = (ALPRViewUserControl)_program.MainForm.MainContent;

                // Enter in the camera list's search box filters the tree.
                CameraListUserControl cameraList = LiveCameras.Field<CameraListUserControl>(alprView, "_cameraListUserControl");
                HierarchyControl tree = LiveCameras.Field<HierarchyControl>(cameraList, "_cameraHierarchyControl");
                TextBox searchBox = LiveCameras.Field<TextBox>(cameraList, "searchTextBox");
                Assert.Equal("Enter text to search", ((CustomTextBox)searchBox).PlaceHolder);
                // The name is padded with spaces and upper-cased, for example " FRONT3F9A1C ".
                // Front staying visible while gate is hidden therefore shows that the search trims
                // the text and ignores case.
                searchBox.Text = " " + front.CameraName.ToUpper() + " ";
                LiveCameras.Call(cameraList, "SearchTextBox_KeyDown", searchBox, new KeyEventArgs(Keys.Enter));
                Assert.True(tree.FindHierarchyItemByTag(front.Id).Visible);
                Assert.False(tree.FindHierarchyItemByTag(gate.Id).Visible);
                // An empty search shows every camera again.
                searchBox.Text = "";
                LiveCameras.Call(cameraList, "SearchTextBox_KeyDown", searchBox, new KeyEventArgs(Keys.Enter));
                Assert.True(tree.FindHierarchyItemByTag(gate.Id).Visible);

                // The main window's search asks for a key, then shows the matching cameras
                // on the chosen screen.
                Timer answer = new Timer { Interval = 100 };
                Exception failure = null;
                answer.Tick += (s, e) =>
                {
                    try
                    {
                        // The dialog is found by its key text box, whose name is matched as it is
                        // spelled. Until the screen list has a selected item, the tick does
                        // nothing and waits for the next one.
                        DialogForm dialog = Application.OpenForms.OfType<DialogForm>().FirstOrDefault(x => x.Controls.Find("searckKeyTextBox", true).Length > 0);
                        // Once the dialog has opened, its screen list holds the screens.
                        if (dialog != null && ((CustomCombobox)dialog.Controls.Find("screenCombobox", true)[0]).SelectedItem != null)
                        {
                            // The timer stops before the dialog is answered, so a later tick
                            // cannot answer it a second time while SaveClick runs.
                            answer.Stop();
                            dialog.Controls.Find("searckKeyTextBox", true)[0].Text = gate.CameraName;
                            dialog.SaveClick();
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception thrown inside a Tick handler would not reach the test
                        // method, so it is kept here and asserted once the dialog has returned.
                        failure = ex;
                    }
                };
                answer.Start();
                alprView.SearchCameraMainButtonClick();
                answer.Dispose();
                Assert.Null(failure);

                // Exactly one view window must open. Its screen is whatever the dialog had
                // selected, which is asserted to be the primary screen.
                MultiScreenViewUserControl shown = ALPRViewModel.Instance.GetMultiScreenViewUserControls().Single();
                Assert.Equal(Screen.PrimaryScreen.DeviceName, shown.Screen.DeviceName);
                // The view control fills in after the window opens, so the check is pumped until
                // it holds one camera. One camera gives DIVISION_1, with gate in channel 0.
                Assert.True(ProgramFixture.Pump(() => shown.ViewUserControl != null && shown.ViewUserControl.GetCameras().Count == 1));
                Assert.Equal(ObdeNix.ALPR.UserControls.Base.DIVISION_ENUM.DIVISION_1, shown.ViewUserControl.Division);
                Assert.Equal(gate.Id, shown.ViewUserControl.Channels[0].CameraId);
                ((Form)shown.Dialog).Close();
                // Closing the window removes it from the view model's list.
                Assert.True(ProgramFixture.Pump(() => ALPRViewModel.Instance.GetMultiScreenViewUserControls().Count == 0));

                // Full screen hides the sidebar; leaving it brings the sidebar back.
                SplitContainer split = LiveCameras.Field<SplitContainer>(alprView, "mainContentSplit");
                // SetFullScreen is a private method of the main form. Collapsing Panel1 of
                // mainContentSplit is how the sidebar is hidden.
                LiveCameras.Call(_program.MainForm, "SetFullScreen", true);
                Assert.True(split.Panel1Collapsed);
                LiveCameras.Call(_program.MainForm, "SetFullScreen", false);
                Assert.False(split.Panel1Collapsed);
                Assert.True(cameraList.Visible);
            }
        }
    }
}
