/*
 * Runs the program against a local HTTP listener to check two outbound calls: plate reading by
 * another server, set in a camera's dialog, and the customer-plate lookup. The first test builds a
 * FILE camera over a temp folder and fills the dialog's address field with the listener's URL. It
 * saves the dialog's result back through UpdateCamera, drops an image, then waits for the posted
 * body and for the visit event raised through CSWrapperClass. The second test checks that the
 * lookup returns each plate once and returns null when the status is not 200.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Forms;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.Services;
using ObdeNix.ALPR.UserControls.ViewModels.ALPR;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Plates
{
    /// <summary>
    /// Plate detection by another server set in the camera's dialog, and the
    /// customer-plate lookup, each against a listener on 127.0.0.1.
    /// </summary>
    [Collection("Program")]
    public class DetectionServerJobTests
    {
        public DetectionServerJobTests(ProgramFixture program)
        {
        }

        [Fact]
        public void AnotherServerSetInTheCameraDialogReadsTheEnginesPlateImages()
        {
            using (var server = new PlateApiListener())
            {
                // The reply is a one-element JSON array holding the plate, its four parts, their
                // confidences and a rect; the asserts at the end read the plate text, the parts
                // and the width 120 back from the visit.
                server.Reply = request => "[{\"licensePlate\":\"品川 300 あ 12-34\",\"confidence\":0.93,\"parts\":[\"品川\",\"300\",\"あ\",\"12-34\"],\"partConfs\":[95,90,92,94],\"rect\":{\"x\":1,\"y\":2,\"width\":120,\"height\":40}}]";
                // A fresh GUID-named folder keeps this camera's images apart from those of other
                // runs.
                string source = Path.Combine(Path.GetTempPath(), "other-va-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(source);
                var camera = new Camera { CameraName = "other-va", CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = source };
                camera.VASetting.EnablePlateDetect = true;
                // the camera page's "detect plate by another server" box
                camera.VASetting.anotherServerVASetting.DetectPlateByAnotherServer = true;
                // Inserting first gives the camera the Id that the event filter and the later
                // UpdateCamera rely on.
                CameraSettingViewModel.Instance.InsertCamera(camera);
                LicensePlateRecognitionResult visit = null;
                // Only an add-visit message for this camera's Id replaces visit; any other message
                // leaves it as it was, so another camera's events never overwrite it.
                EventHandler<WrapperEventArgs> catchVisit = (sender, e) => visit = e._msg == CS_MSG_ENUM.MSG_ADD_VISIT_CUSTOMER && e._param3 == camera.Id ? (LicensePlateRecognitionResult)e._param1 : visit;
                CSWrapperClass.CatchEvent += catchVisit;
                try
                {
                    // The camera dialog's "VA from another server" form, as CameraSettingUserControl
                    // opens it for a saved camera and stores its result.
                    var content = new SettingUseVAFromAnotherServerUserControl();
                    var dialog = new DialogForm(content, "OK", true);
                    // SetCamera loads the camera's current setting into the content before the
                    // dialog is shown.
                    content.SetCamera(camera);
                    dialog.Show();
                    // Pumps the message loop for 200 ms with a condition that is never true, so
                    // the dialog is laid out before its fields are set.
                    ProgramFixture.Pump(() => false, 200);
                    // The address is the listener's root plus api/recognition, the path that
                    // WaitFor waits on below.
                    content.Controls.Find("serverAddressTextBox", true).Single().Text = server.Url + "api/recognition";
                    content.Controls.Find("usernameTextBox", true).Single().Text = "";
                    // SaveClick has the content build AnotherServerVASetting from its fields; the
                    // next assert fails if it stays null.
                    dialog.SaveClick();
                    dialog.Close();
                    Assert.NotNull(content.AnotherServerVASetting);
                    // The update goes through a copy: CopyInfoFrom takes the camera's info, the Id
                    // is set so UpdateCamera finds the saved camera, and only the other-server
                    // setting is replaced by the dialog's result.
                    var changed = new Camera();
                    changed.CopyInfoFrom(camera);
                    changed.Id = camera.Id;
                    changed.VASetting.anotherServerVASetting.CopyFrom(content.AnotherServerVASetting);
                    Assert.True(CameraSettingViewModel.Instance.UpdateCamera(changed, false));

                    // Playing in the live view, the engine sends the camera's image to that server
                    // instead of reading it, and the server's answer becomes the visit.
                    ALPRViewModel.Instance.GetViewUserControl().AddCamera(camera.Id);
                    // The image's own .txt holds the plate LOCAL1, so a visit carrying the
                    // server's plate shows that the server's answer was used.
                    string image = PlateVisitTests.DropImage(source, "1", System.Drawing.Color.Blue, "LOCAL1\n");
                    var body = server.WaitFor("/api/recognition");
                    Assert.NotNull(body);
                    // The posted JSON carries the image file's exact bytes, base64-encoded, in
                    // imgData.
                    Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(image)), (string)JObject.Parse(body)["imgData"]);

                    // Waits up to 5 s with the message loop running, both for the event and for
                    // jpLP, which the parts and width asserts read.
                    Assert.True(ProgramFixture.Pump(() => visit != null && visit.jpLP != null, 5000));
                    Assert.Equal("品川 300 あ 12-34", visit.licensePlateNumber);
                    Assert.Equal(new[] { "品川", "300", "あ", "12-34" }, visit.jpLP.liscensePlateParts);
                    Assert.Equal(120, visit.jpLP.width);
                }
                finally
                {
                    // Unhooking the handler and deleting the camera in finally keeps this camera
                    // and its filter out of later tests in the shared program.
                    CSWrapperClass.CatchEvent -= catchVisit;
                    CameraSettingViewModel.Instance.DeleteCamera(camera.Id);
                }
            }
        }

        [Fact]
        public void CustomerPlateLookupReturnsTheDistinctPlatesOfTheAnswer()
        {
            using (var server = new PlateApiListener())
            {
                server.Reply = request => "{\"statusCode\":200,\"data\":[{\"T400_F003_PLATE\":\"51A12345\"},{\"T400_F003_PLATE\":\"30F99999\"},{\"T400_F003_PLATE\":\"51A12345\"}]}";
                // The answer lists 51A12345 twice; the result holds each plate once, in first-seen
                // order, joined by commas.
                Assert.Equal("51A12345,30F99999", LPRV2ViewModel.Instance.GetLicensePlateWithCustInfo("51A12345,30F99999", server.Url + "customers"));
                // The request body's licensePlate is the list passed in, unchanged.
                Assert.Equal("51A12345,30F99999", (string)JObject.Parse(server.WaitFor("/customers"))["licensePlate"]);

                // An answer that is not a success gives nothing.
                server.Reply = request => "{\"statusCode\":404,\"data\":[{\"T400_F003_PLATE\":\"51A12345\"}]}";
                // A statusCode of 404 gives null even though data holds a plate.
                Assert.Null(LPRV2ViewModel.Instance.GetLicensePlateWithCustInfo("51A12345", server.Url + "customers"));
            }
        }
    }
}
