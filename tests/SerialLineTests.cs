/*
 * Drives the real main window through the Window helper while no device answers on the serial
 * line. The tests check port listing, opening and closing, firmware selection, the checks made
 * before an update starts, the timeout when nothing answers, and stopping a run. Each test opens
 * its own window and disposes it. Every message box the form raises is answered through Message,
 * so the queued click that raised it can finish.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DianTai.Tests
{
    /// <summary>Jobs on stubs/serial-line with nothing answering at its device end.</summary>
    public class SerialLineTests
    {
        [Fact]
        public void PortIsListedOpensAndCloses()
        {
            using (var w = new Window())
            {
                // The items are read on the UI thread through On, because Window turns on
                // cross-thread checks; the port named by TOOL_PORT must be among them.
                Assert.Contains(Window.Port, w.On(() => w.Get<ComboBox>("comboBoxSerialPort").Items.Cast<string>().ToArray()));
                w.Set("comboBoxSerialPort", Window.Port);
                w.Click("buttonTurnOn");
                // The status text ends with a space, so the expected string needs it too.
                Assert.Equal("串口状态：已打开 ", w.Text("labelSerialStatus"));
                Assert.True(w.Enabled("buttonOff"));
                w.Click("buttonOff");
                Assert.Equal("串口状态：已关闭 ", w.Text("labelSerialStatus"));
                Assert.True(w.Enabled("buttonTurnOn"));

                // The path names a device expected not to exist, so opening fails with an error
                // box and the status stays closed.
                w.Set("comboBoxSerialPort", "/dev/ttyUSB9");
                w.Click("buttonTurnOn");
                Assert.StartsWith("串口打开失败！", w.Message());
                Assert.Equal("串口状态：已关闭 ", w.Text("labelSerialStatus"));
            }
        }

        [Fact]
        public void ChosenFirmwareShowsSizeAndPath()
        {
            using (var w = new Window())
            {
                // Browsing with no target ticked is expected to be refused with a message rather
                // than a file dialog.
                w.Click("buttonBrowse");
                Assert.Equal("请勾选升级目标！", w.Message());

                // The file holds 1000 random bytes with a .upg extension, which the control-board
                // target accepts, and the size box shows that byte count.
                string file = Window.Firmware(".upg", 1000);
                w.Check("radioButtonCTRL");
                w.ChooseFile(file);
                Assert.Equal("1000", w.Text("textBoxDWNBinFileSize"));
                Assert.Equal(file, w.Text("textBoxBrowse"));
                Assert.True(w.Enabled("buttonUpdateStart"));
            }
        }

        [Fact]
        public void StartChecksTargetPortAndConfirmation()
        {
            using (var w = new Window())
            {
                w.Check("radioButtonCTRL");
                w.ChooseFile(Window.Firmware(".upg", 1000));
                // The file is chosen but the port is still closed, so starting is refused.
                w.Click("buttonUpdateStart");
                Assert.Equal("串口未打开！", w.Message());

                // A .upg file with the built-in radio target ticked is expected to be rejected as
                // a mismatch; the built-in radio goes with .dwn, as StopEndsTheRun shows.
                w.Check("radioButtonINSIDE");
                w.Click("buttonUpdateStart");
                Assert.Equal("升级目标与固件不匹配！", w.Message());

                w.Check("radioButtonCTRL");
                w.Set("comboBoxSerialPort", Window.Port);
                w.Click("buttonTurnOn");
                w.Click("buttonUpdateStart");
                // Cancelling the confirmation is expected to close the port that was just opened
                // and enable the open button again.
                Assert.Equal("确认串口参数设置正确？", w.Message("Cancel"));
                Assert.Equal("串口状态：已关闭 ", w.Text("labelSerialStatus"));
                Assert.True(w.Enabled("buttonTurnOn"));
            }
        }

        [Fact]
        public void NoAnswerTimesOutAndStopsTheRun()
        {
            using (var w = new Window())
            {
                w.StartUpdate("radioButtonCTRL", ".upg", 1000);
                var started = DateTime.Now;
                // The clock starts once the confirmation has been answered, so the range bounds
                // the tool's wait for an answer at 2 to 6 seconds.
                Assert.Equal("更新超时，请重试！", w.Message(seconds: 10));
                Assert.InRange((DateTime.Now - started).TotalSeconds, 2, 6);
                Assert.True(Window.Until(() => w.Enabled("buttonUpdateStart")));
                // Nothing answered, so the progress bar is expected to stay at zero.
                Assert.Equal(0, w.On(() => w.Get<ProgressBar>("progressBar1").Value));
            }
        }

        [Fact]
        public void StopEndsTheRun()
        {
            using (var w = new Window())
            {
                // The run is stopped while it is still waiting on a silent line.
                w.StartUpdate("radioButtonINSIDE", ".dwn", 1000);
                Assert.True(w.Enabled("buttonUpdataStop"));
                // The port cannot be closed during a run; stopping is expected to restore the
                // close, start and browse buttons and disable stop.
                Assert.False(w.Enabled("buttonOff"));
                w.Click("buttonUpdataStop");
                Assert.True(w.Enabled("buttonOff"));
                Assert.True(w.Enabled("buttonUpdateStart"));
                Assert.True(w.Enabled("buttonBrowse"));
                Assert.False(w.Enabled("buttonUpdataStop"));
            }
        }
    }
}
