using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Views.FaceRecognition;
using Tests.Program;
using Xunit;

namespace Tests.Jobs.Plates
{
    /// <summary>
    /// Job A-15: a face result of the engine's image processing reaches the live view's face
    /// sidebar, with the frame and the face decoded from the base64 the result carries.
    /// </summary>
    [Collection("Program")]
    public class FaceResultJobTests
    {
        public FaceResultJobTests(ProgramFixture program)
        {
        }

        private static string Base64Jpeg(int width, int height)
        {
            using (var bitmap = new Bitmap(width, height))
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        [Fact]
        public void AFaceResultIsShownInTheFaceSidebar()
        {
            FaceRecognitionResultUserControl sidebar = null;
            Assert.True(ProgramFixture.Pump(() => (sidebar = PlateVisitTests.All((Control)Global.mainForm).OfType<FaceRecognitionResultUserControl>().FirstOrDefault()) != null, 10000));
            int before = sidebar.Controls.Count;

            var result = new ImageProcessingResult(BEHAVIOR_ENUM.FACE_DETECTOR)
            {
                CameraName = "face-cam",
                AreaName = "Lobby",
                DetectTime = DateTime.Now,
                FullImgBase64 = Base64Jpeg(64, 36),
                ObjectImgBase64 = Base64Jpeg(20, 24),
                CustomerInfo = new BranozaCustomerInfoModel { T310_F002_NAME = "Lan" }
            };
            CSWrapperClass.CSWrapperFuntion(CS_MSG_ENUM.DETECT_FACE, result, null, 0, 0);

            Assert.True(ProgramFixture.Pump(() => sidebar.Controls.Count == Math.Min(before + 1, 5), 5000));
            var item = sidebar.Controls[sidebar.Controls.Count - 1];
            Assert.Contains(item.Controls.OfType<Label>(), l => l.Text.StartsWith("Lan") && l.Text.Contains("face-cam - Lobby"));
            var pictures = item.Controls.OfType<PictureBox>().Select(p => p.Image.Size).ToList();
            Assert.Contains(new Size(64, 36), pictures);
            Assert.Contains(new Size(20, 24), pictures);
            // The sidebar's title counts the results.
            Assert.Contains(PlateVisitTests.All((Control)Global.mainForm), c => System.Text.RegularExpressions.Regex.IsMatch(c.Text, @"^Face recognition \(\d+\)$"));
        }
    }
}
