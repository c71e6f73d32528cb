using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace viewerlp.Tests
{
    public class JobTests
    {
        private static readonly string Exe = typeof(TrialWindow).Assembly.Location;
        private const string TrialKey = @"Software\Rano\SomeApp";

        /// <summary>Runs body on its own STA thread, as the program's UI thread would be.</summary>
        private static void OnUiThread(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() => { try { body(); } catch (Exception e) { error = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(120000), "UI thread timed out");
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Sets the trial's expiry, runs body and leaves the registry as it found it:
        /// the old value back, or the keys it had to create removed.</summary>
        private static void WithExpiry(DateTime expiry, Action body)
        {
            string created = null;
            string path = null;
            foreach (string part in TrialKey.Split('\\'))
            {
                path = path == null ? part : path + "\\" + part;
                using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(path))
                {
                    if (existing == null)
                    {
                        created = path;
                        break;
                    }
                }
            }
            RegistryKey key = Registry.CurrentUser.CreateSubKey(TrialKey);
            object old = key.GetValue("expiry");
            key.SetValue("expiry", expiry.Ticks, RegistryValueKind.QWord);
            key.Close();
            try
            {
                body();
            }
            finally
            {
                if (created != null)
                {
                    Registry.CurrentUser.DeleteSubKeyTree(created);
                }
                else
                {
                    key = Registry.CurrentUser.CreateSubKey(TrialKey);
                    if (old != null)
                    {
                        key.SetValue("expiry", old, RegistryValueKind.QWord);
                    }
                    else
                    {
                        key.DeleteValue("expiry");
                    }
                    key.Close();
                }
            }
        }

        /// <summary>Runs ffprobe on an AVI and returns its stream description. The program writes
        /// Windows paths; MONO_IOMAP maps their backslashes to folders.</summary>
        private static string Probe(string file)
        {
            file = file.Replace('\\', Path.DirectorySeparatorChar);
            ProcessStartInfo info = new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_name,width,height -of compact \"" + file + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            using (Process probe = Process.Start(info))
            {
                string output = probe.StandardOutput.ReadToEnd();
                probe.WaitForExit();
                Assert.Equal(0, probe.ExitCode);
                return output;
            }
        }

        [Fact]
        public void ExpiredTrialShowsOnlyTheTrialWindow()
        {
            WithExpiry(DateTime.Today.AddDays(-1), () =>
            {
                ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process program = Process.Start(info))
                {
                    Assert.Contains("trial has expired", program.StandardOutput.ReadLine());
                    // The trial window is modal: the program waits on it and goes no further.
                    Assert.False(program.WaitForExit(3000));
                    program.Kill();
                    Assert.DoesNotContain("continuing", program.StandardOutput.ReadToEnd());
                }
            });
        }

        [Fact]
        public void SecondStartPostsShowMeAndExits()
        {
            WithExpiry(DateTime.Today.AddDays(5), () =>
            {
                Type program = typeof(TrialWindow).Assembly.GetType("viewerlp.Program");
                // The first start: this thread creates and owns the single-instance mutex.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(program.TypeHandle);
                OnUiThread(() => program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
            });
        }

        [Fact]
        public void DirectCameraWindowRecordsNumberedAviFiles()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Lesop Recorder\\High Efficiency Files\\Camera\\";
            string name = "test" + Guid.NewGuid().ToString("N");
            ScreenSaver.SetScreenSaverActive(1);
            OnUiThread(() =>
            {
                HighEfficiencyRecordingForm form = new HighEfficiencyRecordingForm { languageenglish = true };
                form.Enabled = true;
                form.Show();
                ((TextBox)form.Controls.Find("textBoxmedianame", true)[0]).Text = name;
                ((ComboBox)form.Controls.Find("comboBoxcountdown", true)[0]).SelectedIndex = 0;
                ComboBox resolutions = (ComboBox)form.Controls.Find("comboBoxvideoresolution", true)[0];
                resolutions.SelectedIndex = resolutions.Items.Count - 1;
                Click(form, "buttonstart");
                // The camera runs: the screen saver is kept off.
                Assert.False(ScreenSaver.GetScreenSaverActive());
                for (int i = 0; i < 2; i++)
                {
                    Click(form, "buttonstartrecording");
                    Pump(1500);
                    Click(form, "buttonstoprecording");
                }
                form.Close();
                // Closing the window puts the screen saver back on.
                Assert.True(ScreenSaver.GetScreenSaverActive());
            });
            try
            {
                Assert.Contains("codec_name=mjpeg|width=1280|height=720", Probe(folder + name + ".avi"));
                Assert.Contains("codec_name=pcm_s16le", Probe(folder + name + "(1).avi"));
            }
            finally
            {
                File.Delete(folder + name + ".avi");
                File.Delete(folder + name + "(1).avi");
            }
        }

        [Fact]
        public void DirectScreenWindowRecordsTheScreen()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Lesop Recorder\\High Efficiency Files\\Screen\\";
            string name = "test" + Guid.NewGuid().ToString("N");
            OnUiThread(() =>
            {
                HighScreenRecordingForm form = new HighScreenRecordingForm { englishlanguage = true };
                form.Show();
                ((TextBox)form.Controls.Find("textBoxmedianame", true)[0]).Text = name;
                ((ComboBox)form.Controls.Find("comboBoxcountdown", true)[0]).SelectedIndex = 0;
                Click(form, "buttonstartrecording");
                Pump(1500);
                Click(form, "buttonstoprecording");
                form.Close();
            });
            try
            {
                System.Drawing.Rectangle screen = Screen.PrimaryScreen.Bounds;
                Assert.Contains("codec_name=mjpeg|width=" + screen.Width + "|height=" + screen.Height, Probe(folder + name + ".avi"));
            }
            finally
            {
                File.Delete(folder + name + ".avi");
            }
        }

        [Fact]
        public void CropSelectorReportsScreenPixels()
        {
            OnUiThread(() =>
            {
                windowsselector selector = new windowsselector();
                selector.Show();
                Application.DoEvents();
                // Form1 reads the drag's e.X and e.Y as screen pixels.
                Assert.Equal(SystemInformation.VirtualScreen.Location, selector.PointToScreen(System.Drawing.Point.Empty));
                Assert.Equal(SystemInformation.VirtualScreen.Size, selector.ClientSize);
                selector.Close();
            });
        }

        [Fact]
        public void HotKeyTakenTwiceThrowsUntilReleased()
        {
            OnUiThread(() =>
            {
                KeyboardHook first = new KeyboardHook();
                first.RegisterHotKey(ModifierKeys.Control | ModifierKeys.Shift, Keys.F9);
                KeyboardHook second = new KeyboardHook();
                Assert.Throws<InvalidOperationException>(() => second.RegisterHotKey(ModifierKeys.Control | ModifierKeys.Shift, Keys.F9));
                first.Dispose();
                second.RegisterHotKey(ModifierKeys.Control | ModifierKeys.Shift, Keys.F9);
                second.Dispose();
            });
        }

        [Fact]
        public void ErrorWindowClosedByUserIsHiddenForReuse()
        {
            OnUiThread(() =>
            {
                ExceptionWindow exception = new ExceptionWindow();
                exception.Text = "title";
                exception.label1.Text = "details";
                exception.Visible = true;
                Application.DoEvents();
                exception.Close();
                Assert.False(exception.IsDisposed);
                Assert.False(exception.Visible);
                exception.Visible = true;
                Assert.True(exception.Visible);
                exception.Dispose();
            });
        }

        [Fact]
        public void AboutBoxAndTrialWindowSpeakSpanish()
        {
            OnUiThread(() =>
            {
                AboutPelberixRecorder about = new AboutPelberixRecorder { spanishlanguage = true };
                string english = about.Text;
                about.LoadLanguage();
                Assert.NotEqual(english, about.Text);
                TrialWindow trial = new TrialWindow { languagespanish = true };
                english = trial.Text;
                trial.LoadLanguage();
                Assert.NotEqual(english, trial.Text);
            });
        }
    }
}
