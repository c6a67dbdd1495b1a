/*
 * Checks classes from GlobalUlti without any UI: CameraProvider's per-camera state keyed by camera
 * number, the deep copy that VASetting.CopyFrom makes of its shapes, and the live view log written
 * by UltiFunctions. The log check polls and reads the file with sharing enabled.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GlobalUlti;
using Xunit;

namespace Tests.LanbeRio
{
    public class LanbeRioStateTests
    {
        [Fact]
        public void CameraProviderCountsPlayingCamerasWithPlateDetection()
        {
            var provider = new CameraProvider();
            // Camera 3 has plate detection on and camera 4 off, so with both playing only camera 3
            // counts; once 3 stops, the count is 0.
            provider.SetVASetting(3, new VASetting { EnablePlateDetect = true, VAIndex = 0 });
            provider.SetVASetting(4, new VASetting { EnablePlateDetect = false, VAIndex = 1 });
            provider.SetIsPlaying(3, true);
            provider.SetIsPlaying(4, true);
            Assert.Equal(1, provider.GetTotalCameraEnableDetectPlate());
            provider.SetIsPlaying(3, false);
            Assert.Equal(0, provider.GetTotalCameraEnableDetectPlate());

            provider.SetIsConnected(5, true);
            provider.SetResolution(5, 1280, 720);
            Assert.True(provider.GetIsConnected(5));
            // Camera numbers that were never set report not connected and not playing.
            Assert.False(provider.GetIsConnected(6));
            Assert.Equal(720, provider.GetResolution(5).Height);
            Assert.False(provider.GetIsPlaying(100));
        }

        [Fact]
        public void VASettingCopiesItsShapesIntoNewObjects()
        {
            // A point at 64 in a 640-wide frame is 10 percent across, as asserted below.
            var shape = new VAShape(new List<VAShapePoint> { new VAShapePoint(new System.Drawing.Point(64, 36)) }, 640, 360);
            shape.ExtActionSetting.SpeakContent = "hello";
            Assert.Equal(10, shape.Points[0].XPercent);
            var source = new VASetting { VaShapes = new List<VAShape> { shape } };

            var copy = new VASetting();
            copy.CopyFrom(source);

            // The copy holds a new shape with the same content, IsChanged sees no difference, and
            // editing the copy leaves the source's text unchanged.
            Assert.NotSame(shape, copy.VaShapes[0]);
            Assert.Equal("hello", copy.VaShapes[0].ExtActionSetting.SpeakContent);
            Assert.False(copy.IsChanged(source));
            copy.VaShapes[0].ExtActionSetting.SpeakContent = "other";
            Assert.Equal("hello", shape.ExtActionSetting.SpeakContent);
        }

        [Fact]
        public void LiveViewLogLinesReachTheLogFile()
        {
            // A new Guid makes the marker unique, so lines from earlier runs cannot match.
            string marker = "log line " + System.Guid.NewGuid();
            UltiFunctions.WriteLiveViewLog2(marker, "Caller.cs", 42);
            // Polls up to 100 times with 50 ms between reads, about 5 seconds in all.
            for (int i = 0; i < 100 && !ReadLog().Contains(marker); i++)
            {
                Thread.Sleep(50);
            }
            // Each line is prefixed with the caller file and line in brackets.
            Assert.Contains("[Caller.cs:42] " + marker, ReadLog());
        }

        /// <summary>
        /// The log as far as written, read with the file shared for writing so that the log
        /// writer thread appending meanwhile is not refused (it would drop its lines).
        /// </summary>
        private static string ReadLog()
        {
            try
            {
                using (var stream = new FileStream(UltiFunctions.LiveViewLogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (IOException)
            {
                // An IOException, such as a file not yet created, counts as an empty log, so the
                // caller just keeps polling.
                return string.Empty;
            }
        }
    }
}
