using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FastColoredTextBoxNS;
using NAudio.Wave;
using SubtitleFactory;

namespace Tests
{
    /// <summary>
    /// The main window as Program starts it, shown under Xvfb, with helpers that drive it as a user would.
    /// It puts config.json back as it was when disposed.
    /// </summary>
    public sealed class Editor : IDisposable
    {
        public static readonly string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.json");
        private readonly byte[] config = File.ReadAllBytes(ConfigPath);
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "subtitle-tests-" + Guid.NewGuid().ToString("N"));
        public readonly FormAudio Form = new FormAudio();
        public readonly ImagePanel Panel;
        public readonly FastColoredTextBox TextBox;

        public Editor()
        {
            Directory.CreateDirectory(Dir);
            Panel = Get<ImagePanel>(Form, "imagePanel1");
            TextBox = Get<FastColoredTextBox>(Form, "fastColoredTextBox1");
            Form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            if (Form.waveOut != null)
            {
                Form.waveOut.Dispose();
            }
            Form.Dispose();
            File.WriteAllBytes(ConfigPath, config);
            Directory.Delete(Dir, true);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>
        /// 4.4 s at 8 kHz: tones at 0.5-1.3 s, 1.8-2.6 s and 3.1-3.9 s between silences, so that detection
        /// finds sentences from peak 49 to 131, 179 to 261 and 309 to 391.
        /// </summary>
        public string MakeWav()
        {
            string path = Path.Combine(Dir, "three.wav");
            using (var writer = new WaveFileWriter(path, new WaveFormat(8000, 16, 1)))
            {
                for (int i = 0; i < 35200; i++)
                {
                    double t = i / 8000.0;
                    bool tone = (t >= 0.5 && t < 1.3) || (t >= 1.8 && t < 2.6) || (t >= 3.1 && t < 3.9);
                    writer.WriteSample(tone ? (float)(0.5 * Math.Sin(2 * Math.PI * 440 * t)) : 0f);
                }
            }
            return path;
        }

        /// <summary>
        /// Opens the test audio and finds its three sentences, then types a text line for each.
        /// </summary>
        public void OpenAndFind(params string[] lines)
        {
            Form.openAudio(MakeWav());
            Menu("自动生成");
            if (lines.Length > 0)
            {
                TextBox.Text = string.Join("\n", lines);
            }
        }

        public void Menu(string text)
        {
            Form.MainMenuStrip.Items.Cast<ToolStripItem>().First(item => item.Text == text).PerformClick();
        }

        /// <summary>
        /// Moves the mouse to x, y in the waveform and clicks the right-click menu item of that text.
        /// </summary>
        public void RightClick(int x, string item)
        {
            Mouse("OnMouseMove", MouseButtons.None, x, 10);
            Panel.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
        }

        public void Mouse(string handler, MouseButtons button, int x, int y)
        {
            Call(Panel, handler, new MouseEventArgs(button, 1, x, y, 0));
        }

        public string PlayButton
        {
            get { return Get<ToolStripMenuItem>(Form, "playMenuItem").Text; }
        }

        public List<string> Lines()
        {
            return Enumerable.Range(0, TextBox.LineInfos.Count).Select(TextBox.GetLineText).ToList();
        }

        public string Nodes()
        {
            return string.Join(" ", Panel._mNodes.Select(n => (n.bStart ? "[" : "") + n.X + (n.bStart ? "" : "]")));
        }

        public string Save()
        {
            string path = Path.Combine(Dir, "saved.srt");
            Form.saveSrt(path);
            return File.ReadAllText(path);
        }

        public string WriteSrt(string text)
        {
            string path = Path.Combine(Dir, "input.srt");
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Pumps the window's messages until the condition holds or the time runs out.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int milliseconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            return condition();
        }

        /// <summary>
        /// Runs the action on the first open form of type T (that fits, if given) as soon as a modal dialog shows it.
        /// </summary>
        public static void OnDialog<T>(Action<T> action, Func<T, bool> fits = null) where T : Form
        {
            Timer timer = new Timer() { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(fits ?? (form => true));
                if (dialog != null && dialog.Visible)
                {
                    timer.Dispose();
                    action(dialog);
                }
            };
            timer.Start();
        }
    }
}
