using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DianTai.Tests
{
    /// <summary>
    /// The real DianTai form, created as Program creates it, on a UI thread of its own; the test
    /// drives its controls by Name and answers its modal dialogs, as ../shared/NOTES.md describes.
    /// </summary>
    sealed class Window : IDisposable
    {
        /// <summary>The tool end of stubs/serial-line.</summary>
        public static readonly string Port = Environment.GetEnvironmentVariable("TOOL_PORT");
        public DianTai Form;
        readonly Thread thread;

        public Window()
        {
            var shown = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                Form = new DianTai();
                // A worker thread that touches a control without Invoke then throws.
                Control.CheckForIllegalCrossThreadCalls = true;
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(shown.Wait(20000), "the main window did not open");
        }

        public T On<T>(Func<T> read) => (T)Form.Invoke(read);
        public T Get<T>(string name) where T : Control => (T)Form.Controls.Find(name, true)[0];
        public string Text(string name) => On(() => Get<Control>(name).Text);
        public bool Enabled(string name) => On(() => Get<Control>(name).Enabled);
        public void Set(string name, string text) => On(() => Get<Control>(name).Text = text);
        public void Check(string name) => On(() => Get<RadioButton>(name).Checked = true);

        /// <summary>Queues the click, so that a dialog it opens can be answered.</summary>
        public void Click(string name) => Form.BeginInvoke((Action)(() => Get<Button>(name).PerformClick()));

        public static bool Until(Func<bool> condition, int seconds = 10)
        {
            for (var end = DateTime.Now.AddSeconds(seconds); !condition() && DateTime.Now < end; )
                Thread.Sleep(50);
            return condition();
        }

        static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        static Form[] OpenForms()
        {
            try { return Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return new Form[0]; }
        }

        public Form Dialog(Func<Form, bool> match, int seconds = 10)
        {
            Form found = null;
            Until(() => (found = OpenForms().FirstOrDefault(f => f != Form && f.Visible && match(f))) != null, seconds);
            Assert.True(found != null, "no dialog came");
            return found;
        }

        public void Press(Form dialog, string button)
        {
            dialog.Invoke((Action)(() => All(dialog).OfType<Button>().First(b => b.Text == button).PerformClick()));
            Until(() => !dialog.Visible);
        }

        /// <summary>Answers the next MessageBox with the button and returns its text.</summary>
        public string Message(string button = "OK", int seconds = 10)
        {
            var box = Dialog(f => f.GetType().Name == "MessageBoxForm", seconds);
            var text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Press(box, button);
            // No longer modal once its message loop has ended and MessageBox.Show returns.
            Assert.True(Until(() => !box.Modal));
            return text;
        }

        /// <summary>Clicks 打开文件 and chooses the file in its dialog.</summary>
        public void ChooseFile(string path)
        {
            Click("buttonBrowse");
            var dialog = Dialog(f => f.Text == "Open");
            dialog.Invoke((Action)(() => All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path));
            Press(dialog, "Open");
            Assert.True(Until(() => Text("textBoxBrowse") == path));
        }

        public static string Firmware(string extension, int size)
        {
            var data = new byte[size];
            new Random().NextBytes(data);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// Ticks the target, chooses a new firmware file of that size, opens the line and starts
        /// an update; returns the file.
        /// </summary>
        public string StartUpdate(string target, string extension, int size)
        {
            string file = Firmware(extension, size);
            Check(target);
            ChooseFile(file);
            Set("comboBoxSerialPort", Port);
            Click("buttonTurnOn");
            Click("buttonUpdateStart");
            Assert.Equal("确认串口参数设置正确？", Message());
            return file;
        }

        public void Dispose()
        {
            Form.BeginInvoke((Action)Form.Close);
            thread.Join(10000);
        }
    }
}
