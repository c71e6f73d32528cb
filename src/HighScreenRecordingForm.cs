/*
 * Direct screen recording window, the screen twin of HighEfficiencyRecordingForm: it grabs the
 * whole desktop with an AForge ScreenCaptureStream and writes numbered Motion JPEG AVI files with
 * SharpAvi. Control moves from the Rec/Stop buttons or the Alt+N / Alt+M hotkeys through an
 * optional one-second countdown timer to StartRecording, and finally StopRecording. Frames are
 * JPEG-encoded on the capture thread and written at a fixed pace by a separate writer thread.
 * While recording, the display is kept awake and the screensaver is turned off.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using AForge.Video;

namespace viewerlp {
    public class HighScreenRecordingForm : Form {
        
        /// <summary>
        /// Frames written per second. ScreenCaptureStream grabs every 100 ms by default, so the
        /// file plays at the speed it was captured.
        /// </summary>
        private const int FramesPerSecond = 10;
        
        private KeyboardHook keyboardhook;
        private System.Windows.Forms.Timer chrnos;
        private Stopwatch chronometer;
        /// <summary>
        /// Saved when recording turns the screensaver off; 0 while it is not off.
        /// </summary>
        private int screensavertimeout;
        private int countdownseconds;
        private System.Windows.Forms.Timer countdown;
        private bool countdowncounting;
        /// <summary>
        /// Holds the output folder first; checkpaths then extends it to the full .avi path, and
        /// getNextFileName makes that path unique.
        /// </summary>
        private string filesnames;
        
        private ScreenCaptureStream stream;
        private SharpAvi.Output.AviWriter videoavi;
        private SharpAvi.Output.IAviVideoStream videoavistream;
        /// <summary>
        /// Latest JPEG-encoded frame, replaced by the capture thread and read by the writer thread.
        /// </summary>
        private volatile byte[] jpegframe;
        private Thread recorder;
        private volatile bool recordingmedia;
        
        /// <summary>
        /// Set by the caller after the constructor and applied when the form loads. They choose UI
        /// texts, default file names and the output subfolder, and if neither is true, no output
        /// folder is chosen.
        /// </summary>
        public bool englishlanguage;
        public bool spanishlanguage;
        
        private IContainer components;
        private Panel panel3;
        private Label label9;
        private Button buttonstoprecording;
        private Button buttonstartrecording;
        private Label label7;
        private TextBox textBoxmedianame;
        private Label label5;
        private ComboBox comboBoxcountdown;
        private Label label8;
        
        /// <summary>
        /// Alt+N starts a recording and Alt+M stops one.
        /// </summary>
        public HighScreenRecordingForm() {
            InitializeComponent();
            this.Load += new EventHandler(HighScreenRecordingForm_Load);
            this.FormClosing += new FormClosingEventHandler(HighScreenRecordingForm_FormClosing);
            this.buttonstoprecording.Click += new EventHandler(buttonstoprecording_Click);
            this.buttonstartrecording.Click += new EventHandler(buttonstartrecording_Click);
            // Countdown choices are the integers 0 through 99 seconds, 9 by default.
            for (int i = 0; (i < 100); i = (i + 1)) {
                this.comboBoxcountdown.Items.Add(i);
            }
            this.comboBoxcountdown.SelectedIndex = 9;
            this.keyboardhook = new KeyboardHook();
            this.keyboardhook.KeyPressed += new EventHandler<KeyPressedEventArgs>(
                        keyboardhook_KeyPressed
                    );
            this.keyboardhook.RegisterHotKey(viewerlp.ModifierKeys.Alt, Keys.N);
            this.keyboardhook.RegisterHotKey(viewerlp.ModifierKeys.Alt, Keys.M);
        }
        
        /// <summary>
        /// Only the Spanish branch changes anything; the English texts are the ones the designer
        /// code sets.
        /// </summary>
        private void HighScreenRecordingForm_Load(object sender, EventArgs e) {
            if (this.spanishlanguage == true) {
                this.label5.Text = "Conteo:";
                this.label7.Text = "Nombre:";
                this.buttonstartrecording.Text = "Grabar";
                this.buttonstoprecording.Text = "Parar";
                this.Text = "Grabación Directa";
                this.textBoxmedianame.Text = "mi grabacion";
            }
        }
        
        private void keyboardhook_KeyPressed(object sender, KeyPressedEventArgs e) {
            if ((e.Modifier == viewerlp.ModifierKeys.Alt) && (e.Key == Keys.N)) {
                this.InitiateCountdown();
            }
            if ((e.Modifier == viewerlp.ModifierKeys.Alt) && (e.Key == Keys.M)) {
                this.StopRecording();
            }
        }
        
        private void buttonstartrecording_Click(object sender, EventArgs e) {
            this.InitiateCountdown();
        }
        
        private void buttonstoprecording_Click(object sender, EventArgs e) {
            this.StopRecording();
        }
        
        private void HighScreenRecordingForm_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                this.StopRecording();
                this.keyboardhook.Dispose();
                this.keyboardhook = null;
            }
            catch (Exception ex) {
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Does nothing while recording or counting. A value of 0 records immediately; otherwise
        /// a 1000 ms timer counts the seconds down in label8 and starts recording at zero.
        /// </summary>
        private void InitiateCountdown() {
            try {
                if ((this.recordingmedia == false)
                            && (this.countdowncounting == false)) {
                    this.countdownseconds = Convert.ToInt32(this.comboBoxcountdown.Text);
                    if (this.countdownseconds > 0) {
                        this.label8.Text = this.countdownseconds.ToString();
                        this.countdown = new System.Windows.Forms.Timer();
                        this.countdown.Interval = 1000;
                        this.countdown.Tick += new EventHandler(countdown_Tick);
                        this.countdown.Start();
                        this.countdowncounting = true;
                    }
                    else {
                        this.StartRecording();
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        private void countdown_Tick(object sender, EventArgs e) {
            --this.countdownseconds;
            this.label8.Text = this.countdownseconds.ToString();
            if (this.countdownseconds <= 0) {
                this.label8.Text = "";
                this.countdown.Stop();
                this.countdown.Dispose();
                this.countdown = null;
                this.countdowncounting = false;
                this.StartRecording();
            }
        }
        
        /// <summary>
        /// Builds the path Documents\Lesop Recorder\&lt;language folder&gt;\Screen\&lt;name&gt;.avi
        /// with a (n) suffix if needed, opens the AVI for the whole desktop, then starts the
        /// capture, the writer thread and the elapsed-time display.
        /// </summary>
        private void StartRecording() {
            try {
                if (this.recordingmedia == false) {
                    string stringmydoc = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    if (this.englishlanguage == true) {
                        this.filesnames = stringmydoc + "\\Lesop Recorder\\High Efficiency Files\\Screen\\";
                    }
                    if (this.spanishlanguage == true) {
                        this.filesnames = stringmydoc + "\\Lesop Recorder\\Grabación Directa\\Pantalla\\";
                    }
                    this.checkpaths();
                    this.filesnames = this.getNextFileName(this.filesnames);
                    // The capture rectangle covers every attached screen.
                    Rectangle screenArea = Rectangle.Empty;
                    foreach (Screen screen in Screen.AllScreens) {
                        screenArea = Rectangle.Union(screenArea, screen.Bounds);
                    }
                    this.videoavi = new SharpAvi.Output.AviWriter(this.filesnames);
                    this.videoavi.FramesPerSecond = FramesPerSecond;
                    this.videoavistream = this.videoavi.AddVideoStream();
                    this.videoavistream.Width = screenArea.Width;
                    this.videoavistream.Height = screenArea.Height;
                    this.videoavistream.Codec = new SharpAvi.Codecs.MotionJpegVideoEncoderWpf(screenArea.Width, screenArea.Height, 100).Codec;
                    this.videoavistream.BitsPerPixel = SharpAvi.BitsPerPixel.Bpp24;
                    this.jpegframe = null;
                    this.recordingmedia = true;
                    this.stream = new ScreenCaptureStream(screenArea);
                    this.stream.NewFrame += this.stream_NewFrame;
                    this.stream.Start();
                    this.recorder = new Thread(recorder_DoWork);
                    this.recorder.IsBackground = true;
                    this.recorder.Start();
                    MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS | MiscNativeMethods.ES_AWAYMODE_REQUIRED);
                    MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS | MiscNativeMethods.ES_DISPLAY_REQUIRED);
                    if (viewerlp.ScreenSaver.GetScreenSaverActive() == true) {
                        this.screensavertimeout = viewerlp.ScreenSaver.GetScreenSaverTimeout();
                        viewerlp.ScreenSaver.SetScreenSaverActive(0);
                    }
                    this.chronometer = new Stopwatch();
                    this.chronometer.Start();
                    this.chrnos = new System.Windows.Forms.Timer();
                    this.chrnos.Interval = 100;
                    this.chrnos.Tick += new EventHandler(chrnos_Tick);
                    this.chrnos.Start();
                }
            }
            catch (Exception ex) {
                // StopRecording undoes whatever part of the start was reached.
                this.StopRecording();
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Runs on the capture thread: the frame is only valid during the call, so it is encoded
        /// to JPEG here and handed over to the writer thread through jpegframe.
        /// </summary>
        private void stream_NewFrame(object sender, NewFrameEventArgs eventArgs) {
            if (this.recordingmedia == true) {
                using (MemoryStream memoryStream = new MemoryStream()) {
                    eventArgs.Frame.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    this.jpegframe = memoryStream.ToArray();
                }
            }
        }
        
        /// <summary>
        /// Writes the most recent frame until recordingmedia goes false, repeating it when no new
        /// one has arrived, so that the file holds FramesPerSecond frames for every second
        /// recorded.
        /// </summary>
        private void recorder_DoWork() {
            Stopwatch elapsed = Stopwatch.StartNew();
            long written = 0;
            while (this.recordingmedia == true) {
                byte[] frame = this.jpegframe;
                while ((frame != null)
                            && (written < ((elapsed.ElapsedMilliseconds * FramesPerSecond) / 1000))) {
                    this.videoavistream.WriteFrame(true, frame, 0, frame.Length);
                    written = (written + 1);
                }
                Thread.Sleep(10);
            }
        }
        
        private void chrnos_Tick(object sender, EventArgs e) {
            TimeSpan ts = this.chronometer.Elapsed;
            this.label9.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", ts.Minutes, ts.Seconds, ts.Milliseconds);
        }
        
        /// <summary>
        /// Stops the countdown, the capture, the writer thread and the elapsed-time display, closes
        /// the AVI and restores the screensaver. Does nothing when idle, so closing and both stop
        /// controls can call it at any time.
        /// </summary>
        private void StopRecording() {
            try {
                if (this.countdowncounting == true) {
                    this.countdown.Stop();
                    this.countdown.Dispose();
                    this.countdown = null;
                    this.countdowncounting = false;
                    this.label8.Text = "";
                }
                this.recordingmedia = false;
                if (!(this.stream == null)) {
                    this.stream.SignalToStop();
                    this.stream.WaitForStop();
                    this.stream = null;
                }
                if (!(this.recorder == null)) {
                    this.recorder.Join();
                    this.recorder = null;
                }
                if (!(this.videoavi == null)) {
                    this.videoavi.Close();
                    this.videoavi = null;
                    this.videoavistream = null;
                    this.jpegframe = null;
                    MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS);
                    MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_SYSTEM_REQUIRED);
                    if (this.screensavertimeout != 0) {
                        viewerlp.ScreenSaver.SetScreenSaverTimeout(this.screensavertimeout);
                        viewerlp.ScreenSaver.SetScreenSaverActive(1);
                        this.screensavertimeout = 0;
                    }
                }
                if (!(this.chrnos == null)) {
                    this.chrnos.Stop();
                    this.chrnos.Dispose();
                    this.chrnos = null;
                    this.chronometer.Stop();
                }
            }
            catch (Exception ex) {
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Expects filesnames to hold the folder path ending in a backslash. It creates the folder
        /// if missing, then appends "&lt;name&gt;.avi"; an empty name is first replaced by a
        /// language-specific default, which is also written back to the text box.
        /// </summary>
        private void checkpaths() {
            if (!System.IO.Directory.Exists(this.filesnames)) {
                System.IO.Directory.CreateDirectory(this.filesnames);
            }
            if (String.IsNullOrEmpty(this.textBoxmedianame.Text)) {
                if (this.englishlanguage == true) {
                    this.textBoxmedianame.Text = "my recorded file";
                }
                if (this.spanishlanguage == true) {
                    this.textBoxmedianame.Text = "mi grabacion";
                }
            }
            this.filesnames = (this.filesnames + (this.textBoxmedianame.Text + ".avi"));
        }
        
        /// <summary>
        /// Appends or increments a "(n)" before the extension until no file exists, so "clip.avi"
        /// becomes "clip(1).avi", then "clip(2).avi".
        /// </summary>
        private string getNextFileName(string fileName) {
            int blistas = 0;
            string extension = System.IO.Path.GetExtension(fileName);
            while (System.IO.File.Exists(fileName)) {
                if (blistas == 0) {
                    fileName = fileName.Replace(extension, ("(" 
                                        + ((blistas = (blistas + 1)) + (")" + extension))));
                }
                else {
                    fileName = fileName.Replace(("(" 
                                        + (blistas + (")" + extension))), ("(" 
                                        + ((blistas = (blistas + 1)) + (")" + extension))));
                } 
            }
            return fileName;
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (!(this.components == null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the fixed layout: the countdown row above the recording bar of the camera twin.
        /// </summary>
        private void InitializeComponent() {
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxcountdown = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonstoprecording = new System.Windows.Forms.Button();
            this.buttonstartrecording = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxmedianame = new System.Windows.Forms.TextBox();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Countdown:";
            this.comboBoxcountdown.FormattingEnabled = true;
            this.comboBoxcountdown.Location = new System.Drawing.Point(108, 12);
            this.comboBoxcountdown.Name = "comboBoxcountdown";
            this.comboBoxcountdown.Size = new System.Drawing.Size(58, 21);
            this.comboBoxcountdown.TabIndex = 1;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(206, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(19, 13);
            this.label8.TabIndex = 2;
            this.label8.Text = "00";
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.buttonstoprecording);
            this.panel3.Controls.Add(this.buttonstartrecording);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.textBoxmedianame);
            this.panel3.Location = new System.Drawing.Point(12, 42);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(500, 52);
            this.panel3.TabIndex = 3;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.label9.Location = new System.Drawing.Point(122, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(104, 20);
            this.label9.TabIndex = 0;
            this.label9.Text = "00:00:00";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.buttonstoprecording.Location = new System.Drawing.Point(62, 9);
            this.buttonstoprecording.Name = "buttonstoprecording";
            this.buttonstoprecording.Size = new System.Drawing.Size(53, 33);
            this.buttonstoprecording.TabIndex = 5;
            this.buttonstoprecording.Text = "Stop";
            this.buttonstoprecording.UseVisualStyleBackColor = true;
            this.buttonstartrecording.Location = new System.Drawing.Point(3, 9);
            this.buttonstartrecording.Name = "buttonstartrecording";
            this.buttonstartrecording.Size = new System.Drawing.Size(53, 33);
            this.buttonstartrecording.TabIndex = 4;
            this.buttonstartrecording.Text = "Rec";
            this.buttonstartrecording.UseVisualStyleBackColor = true;
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(251, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 13);
            this.label7.TabIndex = 3;
            this.label7.Text = "Files Names:";
            this.textBoxmedianame.Location = new System.Drawing.Point(333, 16);
            this.textBoxmedianame.Name = "textBoxmedianame";
            this.textBoxmedianame.Size = new System.Drawing.Size(159, 20);
            this.textBoxmedianame.TabIndex = 2;
            this.textBoxmedianame.Text = "my recording file";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 106);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxcountdown);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "HighScreenRecordingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "High Efficiency Recording";
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
    }
}
