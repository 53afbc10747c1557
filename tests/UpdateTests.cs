/*
 * Runs whole updates against the RadioDevice program opened on DEVICE_PORT, then checks that the
 * image it saved equals the firmware padded with 0xFF to whole pages. Update starts the device and
 * waits for its first output line, so its port is open before the window talks. It then runs the
 * optional step and the update, and kills the device whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace DianTai.Tests
{
    /// <summary>Whole updates with stubs/RadioDevice answering at the device end of the line.</summary>
    public class UpdateTests
    {
        [Fact]
        public void ControlBoardUpdateOfPartialPage() => Update("ctrl", "radioButtonCTRL", ".upg", 1000, 256);

        /// <summary>
        /// 1300 bytes over 512-byte pages: (512 - 276) % 512 gives 236 bytes of 0xFF, 1536 bytes in
        /// all.
        /// </summary>
        [Fact]
        public void BuiltInRadioUpdateOfPartialPage() => Update("inside", "radioButtonINSIDE", ".dwn", 1300, 512);

        [Fact]
        public void UpdateAfterBuiltInRadioTimedOutWaitingForIntoBoot() =>
            Update("ctrl", "radioButtonCTRL", ".upg", 1000, 256, w =>
            {
                // A control board acks both handshakes, but never says "into boot".
                w.StartUpdate("radioButtonINSIDE", ".dwn", 1300);
                Assert.Equal("更新超时，请重试！", w.Message(seconds: 10));
                Assert.True(Window.Until(() => w.Enabled("buttonUpdateStart")));
            });

        static void Update(string device, string target, string extension, int size, int page, Action<Window> before = null)
        {
            // A unique temporary path for the image the device writes at the finish command.
            string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            var radio = Process.Start(new ProcessStartInfo("mono",
                $"RadioDevice.exe {device} {Environment.GetEnvironmentVariable("DEVICE_PORT")} {image}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            });
            try
            {
                Assert.StartsWith(device + " on ", radio.StandardOutput.ReadLine());
                using (var w = new Window())
                {
                    before?.Invoke(w);
                    string file = w.StartUpdate(target, extension, size);
                    Assert.Equal("软件更新成功！", w.Message(seconds: 30));
                    byte[] sent = File.ReadAllBytes(file);
                    // The outer % page leaves an exact multiple unpadded; for 1000 bytes over
                    // 256-byte pages, 1000 % 256 = 232, so 24 bytes of 0xFF make 1024.
                    byte[] expected = sent.Concat(Enumerable.Repeat((byte)0xFF, (page - size % page) % page)).ToArray();
                    // The device writes its file only on the finish command, which can land after
                    // the success box, so the length is polled before the bytes are compared.
                    Assert.True(Window.Until(() => File.Exists(image) && new FileInfo(image).Length == expected.Length));
                    Assert.Equal(expected, File.ReadAllBytes(image));
                }
            }
            finally
            {
                radio.Kill();
            }
        }
    }
}
