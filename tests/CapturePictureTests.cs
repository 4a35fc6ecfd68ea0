/*
 * Runs camera captures and saves through the SDK on one logged-in CapturePicture that xUnit shares
 * across the class. Captured files must land as JPEGs under the application base folder plus the
 * configured save path. A file may appear only after the capture call returns, so each check polls
 * for it before reading it. Any test that changes static camera settings or makes an extra
 * instance undoes that before it ends.
 */
using System;
using System.IO;
using System.Threading;
using CapturePic;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// One logged-in camera serves the tests: the finalizer of a logged-in CapturePicture cleans
    /// up the whole SDK, so no other instance here stays logged in.
    /// </summary>
    public class CapturePictureTests : IClassFixture<CapturePicture>
    {
        private readonly CapturePicture camera;

        public CapturePictureTests(CapturePicture camera)
        {
            this.camera = camera;
        }

        private static string SaveFolder
        {
            // The two parts are joined with no separator, so the expected paths below add their
            // own backslash before the file name.
            get { return AppDomain.CurrentDomain.BaseDirectory + VideoCameraInfo.SavePath; }
        }

        [Fact]
        public void CaptureWritesCodeSiteDatetimeJpegUnderSavePath()
        {
            string path = camera.CaptureVideoCamera("7700001", "20261214120000", "P3", "S01");

            // Capture names the file code_site_datetime.jpg and leaves out the third argument,
            // which Save below does include.
            Assert.Equal(SaveFolder + "\\7700001_S01_20261214120000.jpg", path);
            AssertJpegAppears(path);
        }

        [Fact]
        public void CaptureWithEmptyArgumentsWritesTheFileItReturns()
        {
            camera.CaptureVideoCamera("7700002", "20261214120001", "P3", "S01");

            // With every argument empty the file name starts with async, but the path returned
            // must still be the file written.
            string path = camera.CaptureVideoCamera("", "", "", "");

            Assert.StartsWith(SaveFolder + "\\async", path);
            AssertJpegAppears(path);
        }

        [Fact]
        public void SaveStartsStopsAndStartsTheRecordingAgain()
        {
            Assert.True(camera.Save("7700003", "20261214120002", "P3", "S01"));
            Assert.True(File.Exists(SaveFolder + "\\7700003_P3_S01_20261214120002.jpg"));
            // The same arguments straight after a successful Save must fail, and a new code and
            // datetime must succeed again with a file of their own.
            Assert.False(camera.Save("7700003", "20261214120002", "P3", "S01"));
            Assert.True(camera.Save("7700004", "20261214120003", "P3", "S01"));
            Assert.True(File.Exists(SaveFolder + "\\7700004_P3_S01_20261214120003.jpg"));
        }

        [Fact]
        public void CloseIsTrueOnlyAfterALogin()
        {
            var other = new CapturePicture();

            // Closing this extra instance leaves the fixture's camera as the only one logged in,
            // and a second close has nothing left to close.
            Assert.True(other.CloseVideoCamera());
            Assert.False(other.CloseVideoCamera());
        }

        [Fact]
        public void CapturesThatCannotBeRequestedReturnEmpty()
        {
            string port = VideoCameraInfo.VideoCameraPort;
            string channel = VideoCameraInfo.ChannelType;
            // VideoCameraInfo's settings are static and also used by the fixture's camera, so
            // finally restores both even when an assertion fails.
            try
            {
                VideoCameraInfo.ChannelType = "first";
                Assert.Equal("", camera.CaptureVideoCamera("7700005", "20261214120004", "P3", "S01"));

                VideoCameraInfo.ChannelType = channel;
                VideoCameraInfo.VideoCameraPort = "";
                // A new instance is built while the port is empty, so this capture runs with no
                // port set.
                Assert.Equal("", new CapturePicture().CaptureVideoCamera("7700005", "20261214120004", "P3", "S01"));
            }
            finally
            {
                VideoCameraInfo.VideoCameraPort = port;
                VideoCameraInfo.ChannelType = channel;
            }
        }

        private static void AssertJpegAppears(string path)
        {
            // Waits at most 100 × 50 ms, about five seconds; if the file never appears,
            // ReadAllBytes throws and the test fails.
            for (int i = 0; i < 100 && !(File.Exists(path) && new FileInfo(path).Length > 0); i++)
            {
                Thread.Sleep(50);
            }
            byte[] picture = File.ReadAllBytes(path);
            // A JPEG file starts with the bytes FF D8.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { picture[0], picture[1] });
        }
    }
}
