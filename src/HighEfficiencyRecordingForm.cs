/*
 * Runs a webcam and microphone capture dialog: it lists devices, compressors and frame sizes,
 * opens a DirectX.Capture graph for the chosen pair, previews it in a panel and writes numbered
 * AVI files. Control moves from the buttons or the Alt+N / Alt+M hotkeys through InitiateCamera,
 * then an optional one-second countdown timer, then StartRecording, and finally StopRecording or
 * StopCamera. The flags cameraready, recordingmedia and countdowncounting are shared by every
 * handler and decide which steps may run. Starting the camera keeps the display awake and turns
 * the screensaver off; closing the form restores the saved screensaver timeout.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using DirectX.Capture;
using AForge.Video;
using AForge.Video.DirectShow;

namespace viewerlp {
    public class HighEfficiencyRecordingForm : Form {
        
        /// <summary>
        /// Win32 SetThreadExecutionState flags (ES_CONTINUOUS, ES_SYSTEM_REQUIRED,
        /// ES_DISPLAY_REQUIRED, ES_AWAYMODE_REQUIRED), passed to MiscNativeMethods to keep the
        /// machine and display awake while the camera runs.
        /// </summary>
        private const uint EsContinuous = 0x80000000;
        private const uint EsSystemRequired = 0x00000001;
        private const uint EsDisplayRequired = 0x00000002;
        private const uint EsAwaymodeRequired = 0x00000040;
        
        /// <summary>
        /// Registers the global hotkeys, so Alt+N and Alt+M reach this form even when another
        /// window has focus; it is disposed in FormClosing.
        /// </summary>
        private KeyboardHook keyboardhook;
        
        /// <summary>
        /// Together, chrnos and chronometer drive the elapsed-time label while recording. The
        /// Stopwatch holds the time, and the 100 ms timer only repaints label9 from it.
        /// </summary>
        private Timer chrnos;
        private Stopwatch chronometer;
        /// <summary>
        /// Screensaver timeout saved when the camera starts and turns the screensaver off, so it
        /// can be written back when the screensaver is re-enabled; 0 while it is not off.
        /// </summary>
        private int screensavertimeout;
        
        /// <summary>
        /// Seconds left in the countdown. Each countdown tick decrements it, and it can go negative
        /// on the tick that starts recording.
        /// </summary>
        private int countdownseconds;
        private Timer countdown;
        /// <summary>
        /// True while the countdown timer is running. The start paths refuse to begin a second
        /// countdown or a recording while it is set.
        /// </summary>
        private bool countdowncounting;
        
        /// <summary>
        /// Holds the output folder first; checkpaths then extends it to the full .avi path, and
        /// getNextFileName makes that path unique.
        /// </summary>
        private string filesnames;
        private VideoCaptureDevice videoSource;
        /// <summary>
        /// The live capture graph. It is non-null only between InitiateCamera and StopCamera, and
        /// every recording and preview call goes through it.
        /// </summary>
        private Capture capture;
        private Filter videocomfilter;
        private Filter audiocomfilter;
        private Filter videodevfilter;
        private Filter audiodevfilter;
        /// <summary>
        /// Frame size parsed from the resolution combo text, e.g. "640x480" gives 640 and 480.
        /// </summary>
        private int nevowidth;
        private int nevoheight;
        
        /// <summary>
        /// recordingmedia is true while capture is writing a file, and cameraready is true while
        /// the graph exists. Recording requires cameraready.
        /// </summary>
        private bool recordingmedia;
        private bool cameraready;
        /// <summary>
        /// Set by the caller before LoadLanguage is called. They choose UI texts, default file
        /// names and the output subfolder, and if neither is true, no output folder is chosen.
        /// </summary>
        public bool languageenglish;
        public bool languagespanish;
        
        private IContainer components;
        private Button buttonstart;
        private Button buttonstop;
        private DirectX.Capture.Filters filters = new DirectX.Capture.Filters();
        /// <summary>
        /// Device lists are enumerated once at construction. Combo item i is filled from entry i,
        /// so a combo's SelectedIndex can index straight back into these collections.
        /// </summary>
        private FilterInfoCollection videosource = new FilterInfoCollection(AForge.Video.DirectShow.FilterCategory.VideoInputDevice);
        private FilterInfoCollection audiosource = new FilterInfoCollection(AForge.Video.DirectShow.FilterCategory.AudioInputDevice);
        private Panel panel1;
        private ComboBox comboBoxaudiocompressor;
        private Panel panel2;
        private Label label5;
        private ComboBox comboBoxcountdown;
        private Label label4;
        private ComboBox comboBoxvideodevice;
        private Label label3;
        private ComboBox comboBoxaudiodevice;
        private Label label2;
        private ComboBox comboBoxvideocompressor;
        private Label label1;
        private Panel panel3;
        private Button buttonpreviewenable;
        private Label label6;
        private ComboBox comboBoxvideoresolution;
        private Label label7;
        private TextBox textBoxmedianame;
        private bool enablepreview = true;
        private Label label8;
        private Label label9;
        private Button buttonstoprecording;
        private Button buttonstartrecording;
        
        /// <summary>
        /// Handlers are attached before PrepareForm runs, so selecting the first video device
        /// inside PrepareForm fires comboBoxvideodevice_SelectedIndexChanged, which lists that
        /// device's resolutions once. Alt+N starts
        /// a recording and Alt+M stops one.
        /// </summary>
        public HighEfficiencyRecordingForm() {
            InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(HighEfficiencyRecordingForm_FormClosing);
            this.buttonstart.Click += new EventHandler(buttonstart_Click);
            this.buttonstop.Click += new EventHandler(buttonstop_Click);
            this.comboBoxvideodevice.SelectedIndexChanged += new EventHandler(comboBoxvideodevice_SelectedIndexChanged);
            this.buttonpreviewenable.Click += new EventHandler(buttonpreviewenable_Click);
            this.buttonstoprecording.Click += new EventHandler(buttonstoprecording_Click);
            this.buttonstartrecording.Click += new EventHandler(buttonstartrecording_Click);
            this.PrepareForm();
            this.keyboardhook = new KeyboardHook();
            this.keyboardhook.KeyPressed += new EventHandler<KeyPressedEventArgs>(
                        keyboardhook_KeyPressed
                    );
            this.keyboardhook.RegisterHotKey(viewerlp.ModifierKeys.Alt, Keys.N);
            this.keyboardhook.RegisterHotKey(viewerlp.ModifierKeys.Alt, Keys.M);
        }
        
        /// <summary>
        /// Only the Spanish branch changes anything; the English texts are the ones the designer
        /// code sets. Call it after setting languagespanish.
        /// </summary>
        public void LoadLanguage() {
            if (this.languagespanish == true) {
                this.label1.Text = "Compresor Audio:";
                this.label2.Text = "Compresor Video:";
                this.label3.Text = "Dispositivo aud:";
                this.label4.Text = "Dispositivo vid:";
                this.label5.Text = "Conteo:";
                this.label6.Text = "Resolución:";
                this.label7.Text = "Nombre:";
                this.buttonpreviewenable.Text = "Esconder Captura";
                this.buttonstart.Text = "Iniciar Camara";
                this.buttonstartrecording.Text = "Grabar";
                this.buttonstop.Text = "Parar Camara";
                this.buttonstoprecording.Text = "Parar";
                this.Text = "Grabación Directa";
                this.textBoxmedianame.Text = "mi grabacion";
            }
        }
        
        /// <summary>
        /// Alt+N follows the same rules as the Rec button: it does nothing while a recording or
        /// countdown is active, starts at once for a countdown of "0", and otherwise begins the
        /// countdown. Alt+M always calls StopRecording, which does nothing when idle.
        /// </summary>
        private void keyboardhook_KeyPressed(object sender, KeyPressedEventArgs e) {
            if ((((e.Modifier == viewerlp.ModifierKeys.Alt) 
                        && (e.Key == Keys.N))
                        && (this.recordingmedia == false))
                        && (this.countdowncounting == false)) {
                if (this.comboBoxcountdown.Text == "0") {
                    this.StartRecording();
                }
                else {
                    this.InitiateCountdown();
                }
            }
            if (((e.Modifier == viewerlp.ModifierKeys.Alt) 
                        && (e.Key == Keys.M))) {
                this.StopRecording();
            }
              
        }
        
        private void buttonstartrecording_Click(object sender, EventArgs e) {
            if ((this.recordingmedia == false)
                        && (this.countdowncounting == false)) {
                if (this.comboBoxcountdown.Text == "0") {
                    this.StartRecording();
                }
                else {
                    this.InitiateCountdown();
                }
            }
        }
        
        private void buttonstoprecording_Click(object sender, EventArgs e) {
            this.StopRecording();
        }
        
        /// <summary>
        /// Shuts everything down in order: recording, then the camera graph, then the
        /// execution-state reset and screensaver restore, then the hotkey hook. Errors are shown,
        /// but e.Cancel is never set, so the form still closes.
        /// </summary>
        private void HighEfficiencyRecordingForm_FormClosing(object sender, FormClosingEventArgs e) {
            try {
                this.StopRecording();
                this.StopCamera();
                MiscNativeMethods.SetThreadExecutionState(EsContinuous);
                MiscNativeMethods.SetThreadExecutionState(EsSystemRequired);
                if (this.screensavertimeout != 0) {
                    viewerlp.ScreenSaver.SetScreenSaverTimeout(this.screensavertimeout);
                    viewerlp.ScreenSaver.SetScreenSaverActive(1);
                    this.screensavertimeout = 0;
                }
                this.keyboardhook.Dispose();
                this.keyboardhook = null;
            }
            catch (Exception ex) {
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// The capture graph was built for the old device, so any recording and the camera are
        /// stopped before the resolution list is rebuilt for the new device.
        /// </summary>
        private void comboBoxvideodevice_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.comboBoxvideoresolution.Items.Count > 0) {
                this.comboBoxvideoresolution.Items.Clear();
            }
            if (this.recordingmedia == true) {
                this.StopRecording();
            }
            if (this.cameraready == true) {
                this.StopCamera();
            }
            this.getCapabilities();
        }
        
        /// <summary>
        /// Switches the preview between panel1 and no window on the running graph. With no camera
        /// started, capture is null, and the resulting exception ends up in the message box.
        /// </summary>
        private void buttonpreviewenable_Click(object sender, EventArgs e) {
            try {
                if (this.enablepreview == true) {
                    this.capture.PreviewWindow = null;
                    if (this.languageenglish == true) {
                        this.buttonpreviewenable.Text = "Enable Preview";
                    }
                    if (this.languagespanish == true) {
                        this.buttonpreviewenable.Text = "Ver Captura";
                    }
                    this.enablepreview = false;
                }
                else {
                    this.capture.PreviewWindow = this.panel1;
                    if (this.languageenglish == true) {
                        this.buttonpreviewenable.Text = "Disable Preview";
                    }
                    if (this.languagespanish == true) {
                        this.buttonpreviewenable.Text = "Esconder Captura";
                    }
                    this.enablepreview = true;
                }
            }
            catch (Exception ex) {
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Fills the combos in enumeration order and selects the first entry of each, and the
        /// countdown defaults to index 9, the value 9 seconds. If any list is empty, setting
        /// SelectedIndex = 0 throws, and the rest of the defaults after that point are skipped.
        /// </summary>
        private void PrepareForm() {
            try {
                foreach (Filter audioCompressor in this.filters.AudioCompressors) {
                    this.comboBoxaudiocompressor.Items.Add(audioCompressor.Name);
                }
                foreach (Filter videoCompressor in this.filters.VideoCompressors) {
                    this.comboBoxvideocompressor.Items.Add(videoCompressor.Name);
                }
                foreach (FilterInfo visorsource in this.videosource) {
                    this.comboBoxvideodevice.Items.Add(visorsource.Name);
                }
                foreach (FilterInfo audiosource in this.audiosource) {
                    this.comboBoxaudiodevice.Items.Add(audiosource.Name);
                }
                // Countdown choices are the integers 0 through 99 seconds.
                for (int i = 0; (i < 100); i = (i + 1)) {
                    this.comboBoxcountdown.Items.Add(i);
                }
                this.comboBoxaudiocompressor.SelectedIndex = 0;
                this.comboBoxvideocompressor.SelectedIndex = 0;
                this.comboBoxvideodevice.SelectedIndex = 0;
                this.comboBoxaudiodevice.SelectedIndex = 0;
                this.comboBoxcountdown.SelectedIndex = 9;
            }
            catch (Exception ex) {
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Opens the selected device through AForge only to read its capabilities. One "WxH" entry
        /// is added per capability, in capability order, so InitiateCamera can use the resolution
        /// index to look up the matching frame rate.
        /// </summary>
        private void getCapabilities() {
            try {
                if (this.comboBoxvideodevice.Items.Count > 0) {
                    this.videoSource = new VideoCaptureDevice(this.videosource[this.comboBoxvideodevice.SelectedIndex].MonikerString);
                    foreach (VideoCapabilities capabilityvideoSource in this.videoSource.VideoCapabilities) {
                        this.comboBoxvideoresolution.Items.Add(
                                    string.Format("{0}x{1}", capabilityvideoSource.FrameSize.Width, 
                                            capabilityvideoSource.FrameSize.Height));
                    }
                    this.comboBoxvideoresolution.SelectedIndex = 0;
                }
            }
            catch (Exception ex) {
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        private void buttonstart_Click(object sender, EventArgs e) {
            this.InitiateCamera();
        }
        
        private void buttonstop_Click(object sender, EventArgs e) {
            this.StopRecording();
            this.StopCamera();
        }
        
        /// <summary>
        /// Any recording on the previous graph is stopped and the graph disposed first, so a second
        /// Start Camera click rebuilds the graph instead of leaking it.
        /// </summary>
        private void InitiateCamera() {
            try {
                if (!(this.capture == null)) {
                    this.StopRecording();
                    this.capture.Dispose();
                    this.capture = null;
                }
                this.audiodevfilter = new Filter(this.audiosource[this.comboBoxaudiodevice.SelectedIndex].MonikerString);
                this.videodevfilter = new Filter(this.videosource[this.comboBoxvideodevice.SelectedIndex].MonikerString);
                this.capture = new Capture(this.videodevfilter, this.audiodevfilter);
                // The selected "WxH" text is split on 'x'. For "1280x720", Split gives "1280" and
                // "720", so the frame size becomes 1280x720.
                string resolutiontext = this.comboBoxvideoresolution.Text;
                this.nevowidth = Convert.ToInt32(resolutiontext.Split('x')[0]);
                this.nevoheight = Convert.ToInt32(resolutiontext.Split('x')[1]);
                this.capture.FrameSize = new Size(this.nevowidth, this.nevoheight);
                // This index lookup works only if the resolution combo's order still matches
                // videoSource.VideoCapabilities; it then picks that mode's maximum frame rate.
                this.capture.FrameRate = videoSource.VideoCapabilities[this.comboBoxvideoresolution.SelectedIndex].MaximumFrameRate;
                // Audio is captured as 44.1 kHz, 16-bit samples.
                this.capture.AudioSamplingRate = 44100;
                this.capture.AudioSampleSize = 16;
                // Keeps the user's last preview choice when the camera is restarted.
                if (this.enablepreview == true) {
                    this.capture.PreviewWindow = this.panel1;
                    if (this.languageenglish == true) {
                        this.buttonpreviewenable.Text = "Disable Preview";
                    }
                    if (this.languagespanish == true) {
                        this.buttonpreviewenable.Text = "Esconder Captura";
                    }
                    this.enablepreview = true;
                }
                else {
                    this.capture.PreviewWindow = null;
                    if (this.languageenglish == true) {
                        this.buttonpreviewenable.Text = "Enable Preview";
                    }
                    if (this.languagespanish == true) {
                        this.buttonpreviewenable.Text = "Ver Captura";
                    }
                    this.enablepreview = false;
                }
                this.cameraready = true;
                // The ES_CONTINUOUS flag makes the requested state last until the next call, so
                // the display stays on for as long as the camera runs.
                MiscNativeMethods.SetThreadExecutionState(EsContinuous | EsAwaymodeRequired);
                MiscNativeMethods.SetThreadExecutionState(EsContinuous | EsDisplayRequired);
                // The timeout is saved before the screensaver is deactivated, so closing the form
                // can put the same value back.
                if (viewerlp.ScreenSaver.GetScreenSaverActive() == true) {
                    this.screensavertimeout = viewerlp.ScreenSaver.GetScreenSaverTimeout();
                    viewerlp.ScreenSaver.SetScreenSaverActive(0);
                }
            }
            catch (Exception ex) {
                // Undoes the wake request and screensaver change and drops the partly built graph,
                // so cameraready is never left true without a usable capture.
                MiscNativeMethods.SetThreadExecutionState(EsContinuous);
                MiscNativeMethods.SetThreadExecutionState(EsSystemRequired);
                if (this.screensavertimeout != 0) {
                    viewerlp.ScreenSaver.SetScreenSaverTimeout(this.screensavertimeout);
                    viewerlp.ScreenSaver.SetScreenSaverActive(1);
                    this.screensavertimeout = 0;
                }
                if (!(this.capture == null)) {
                    this.capture.Dispose();
                    this.capture = null;
                }
                this.cameraready = false;
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Does nothing unless the camera is ready and nothing is recording or counting. A value of
        /// 0 records immediately; otherwise a 1000 ms WinForms timer is started.
        /// </summary>
        private void InitiateCountdown() {
            try {
                if (((this.recordingmedia == false)
                            && (this.countdowncounting == false))
                            && (this.cameraready == true)) {
                    this.countdownseconds = Convert.ToInt32(this.comboBoxcountdown.Text);
                    if (this.countdownseconds > 0) {
                        this.countdown = new Timer();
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
                if (!(this.countdown == null)) {
                    this.countdown.Dispose();
                    this.countdown = null;
                }
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Example with countdownseconds = 3: the ticks show 2, 1 and 0. The next tick takes countdownseconds to -1, clears
        /// the label, disposes the timer, clears countdowncounting and starts recording, so
        /// recording begins after countdownseconds + 1 seconds and Stop can cancel the countdown until then.
        /// </summary>
        private void countdown_Tick(object sender, EventArgs e) {
            --this.countdownseconds;
            Control.CheckForIllegalCrossThreadCalls = false;
            this.label8.Text = this.countdownseconds.ToString();
            if (this.countdownseconds < 0) {
                this.label8.Text = "";
                this.countdown.Stop();
                this.countdown.Dispose();
                this.countdown = null;
                this.countdowncounting = false;
                this.StartRecording();
            }
        }
        
        /// <summary>
        /// Builds the compressor filters from the selected indices into filters. It then builds the
        /// path Documents\Lesop Recorder\&lt;language folder&gt;\&lt;name&gt;.avi with a (n) suffix
        /// if needed, starts writing, and starts the elapsed-time display.
        /// </summary>
        private void StartRecording() {
            try {
                if (this.cameraready == true) {
                    this.videocomfilter = new Filter(
                                this.filters.VideoCompressors[this.comboBoxvideocompressor.SelectedIndex].MonikerString);
                    this.audiocomfilter = new Filter(
                                this.filters.AudioCompressors[this.comboBoxaudiocompressor.SelectedIndex].MonikerString);
                    // Audio is written with no audio compressor; only the video compressor is
                    // applied.
                    this.capture.AudioCompressor = null;
                    this.capture.VideoCompressor = this.videocomfilter;              
                    string stringmydoc = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    if (this.languageenglish == true) {
                        this.filesnames = stringmydoc + "\\Lesop Recorder\\High Efficiency Files\\Camera\\";
                    }
                    if (this.languagespanish == true) {
                        this.filesnames = stringmydoc + "\\Lesop Recorder\\Grabación Directa\\Camara\\";
                    }
                    // The order matters: checkpaths creates the folder and appends the file name,
                    // and only then can getNextFileName test whether that file already exists.
                    this.checkpaths();
                    this.filesnames = this.getNextFileName(this.filesnames);
                    this.capture.Filename = this.filesnames;
                    this.capture.Start();
                    // The preview toggle is locked while recording; StopRecording unlocks it.
                    this.buttonpreviewenable.Enabled = false;
                    this.recordingmedia = true;
                    this.chronometer = new Stopwatch();
                    this.chronometer.Start(); 
                    this.chrnos = new Timer();
                    this.chrnos.Interval = 100;
                    this.chrnos.Tick += new EventHandler(chrnos_Tick);
                    this.chrnos.Start();
                }
            }
            catch (Exception ex) {
                // Rolls back the recording flag and the elapsed-time timers so the Rec button and
                // hotkey can try again.
                this.recordingmedia = false;
                if ((this.chronometer != null) && (this.chronometer.IsRunning == true)) {
                    this.chronometer.Stop();
                    this.chronometer.Reset();
                }
                if (!(this.chrnos == null)) {
                    this.chrnos.Dispose();
                    this.chrnos = null;
                }
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Shows minutes:seconds:milliseconds. For 1 min 5.25 s this gives "01:05:250";
        /// milliseconds can take three digits, and hours are not shown.
        /// </summary>
        private void chrnos_Tick(object sender, EventArgs e) {
            TimeSpan ts = this.chronometer.Elapsed;
            this.label9.Text = String.Format("{0:D2}:{1:D2}:{2:D2}", ts.Minutes, ts.Seconds, ts.Milliseconds);
        }
        
        /// <summary>
        /// Tears down the whole graph. Any active recording and countdown are stopped inline first,
        /// then capture is disposed and cameraready is cleared.
        /// </summary>
        private void StopCamera() {
            try {
                if (this.cameraready == true) {
                    if (this.recordingmedia == true) {
                        this.chrnos.Stop();
                        this.capture.Stop();
                        this.chronometer.Stop();
                        this.chronometer.Reset();
                        this.chrnos.Dispose();
                        this.chrnos = null;
                        this.recordingmedia = false;
                    }
                    if (this.countdowncounting == true) {
                        this.countdown.Stop();
                        this.countdown.Dispose();
                        this.countdown = null;
                        this.countdowncounting = false;
                    }
                    this.capture.Dispose();
                    this.capture = null;
                    this.cameraready = false;
                }
            }
            catch (Exception ex) {
                // Both flags are forced off first, so the form returns to its idle state even if
                // cleanup fails. The cleanup has its own try, so an error there is reported along
                // with the original one.
                this.recordingmedia = false;
                this.cameraready = false;
                try {
                    if (!(this.capture == null)) {
                        this.capture.Dispose();
                        this.capture = null;
                    }
                    this.chronometer.Stop();
                    this.chronometer.Reset();
                    this.chrnos.Stop();
                    this.chrnos.Dispose();
                    this.chrnos = null;
                    if (!(this.countdown == null)) {
                        this.countdown.Stop();
                        this.countdown.Dispose();
                        this.countdown = null;
                        this.countdowncounting = false;
                    }
                }
                catch (Exception exa) {
                    MessageBox.Show((exa.InnerException ?? exa).ToString(), exa.Message);
                }
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Does nothing when neither a recording nor a countdown is active, which lets closing, the
        /// device change and both stop controls call it at any time.
        /// </summary>
        private void StopRecording() {
            try {
                if (this.recordingmedia == true) {
                    this.capture.Stop();
                    this.chrnos.Stop();
                    this.chrnos.Dispose();
                    this.chrnos = null;
                    this.chronometer.Stop();
                    this.chronometer.Reset();
                    this.recordingmedia = false;
                    this.buttonpreviewenable.Enabled = true;
                }
                if (this.countdowncounting == true) {
                    this.countdown.Stop();
                    this.countdown.Dispose();
                    this.countdown = null;
                    this.countdowncounting = false;
                }
            }
            catch (Exception ex) {
                // Timers are disposed only when the stopwatch is still running, i.e. when the
                // failure came before the normal stop steps reached it.
                if (this.chronometer.IsRunning == true) {
                    this.chronometer.Stop();
                    this.chronometer.Reset();
                    this.chrnos.Stop();
                    this.chrnos.Dispose();
                    this.chrnos = null;
                }
                this.buttonpreviewenable.Enabled = true;
                this.recordingmedia = false;
                this.countdowncounting = false;
                if (!(this.countdown == null)) {
                    this.countdown.Stop();
                    this.countdown.Dispose();
                    this.countdown = null;
                    this.countdowncounting = false;
                }
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Expects filesnames to hold the folder path ending in a backslash. It creates the folder
        /// if missing, then appends "&lt;name&gt;.avi". An empty name is first replaced by a
        /// language-specific default, which is also written back to the text box.
        /// </summary>
        private void checkpaths() {
            try {
                if (!System.IO.Directory.Exists(this.filesnames)) {
                    System.IO.Directory.CreateDirectory(this.filesnames);
                }
                if (!String.IsNullOrEmpty(this.textBoxmedianame.Text)) {
                    this.filesnames = (this.filesnames + (this.textBoxmedianame.Text + ".avi"));
                }
                if (String.IsNullOrEmpty(this.textBoxmedianame.Text)) {
                    if (this.languageenglish == true) {
                        this.textBoxmedianame.Text = "my recorded file";
                    }
                    if (this.languagespanish == true) {
                        this.textBoxmedianame.Text = "mi grabacion";
                    }
                    this.filesnames = (this.filesnames + (this.textBoxmedianame.Text + ".avi"));
                }
            }
            catch (Exception ex) {
                MessageBox.Show((ex.InnerException ?? ex).ToString(), ex.Message);
            }
        }
        
        /// <summary>
        /// Appends or increments a "(n)" before the extension until no file exists. For "clip.avi",
        /// when it exists, the first pass gives "clip(1).avi"; if that exists too, "(1).avi" is
        /// replaced by "(2).avi". A path that does not exist is returned unchanged.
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
        
        /// <summary>
        /// Disposes only the designer container; the capture graph, timers and hook are released in
        /// StopCamera and FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (!(this.components == null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the fixed 530x336 layout with the preview panel, the settings panel and the
        /// recording bar. The form is created with Enabled = false, so the code that shows it must
        /// enable it.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HighEfficiencyRecordingForm));
            this.buttonstart = new System.Windows.Forms.Button();
            this.buttonstop = new System.Windows.Forms.Button();
            this.comboBoxaudiocompressor = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxvideoresolution = new System.Windows.Forms.ComboBox();
            this.buttonpreviewenable = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxcountdown = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxvideodevice = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxaudiodevice = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxvideocompressor = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonstoprecording = new System.Windows.Forms.Button();
            this.buttonstartrecording = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxmedianame = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            this.buttonstart.Location = new System.Drawing.Point(3, 182);
            this.buttonstart.Name = "buttonstart";
            this.buttonstart.Size = new System.Drawing.Size(83, 22);
            this.buttonstart.TabIndex = 0;
            this.buttonstart.Text = "Start Camera";
            this.buttonstart.UseVisualStyleBackColor = true;
            this.buttonstop.Location = new System.Drawing.Point(92, 182);
            this.buttonstop.Name = "buttonstop";
            this.buttonstop.Size = new System.Drawing.Size(79, 22);
            this.buttonstop.TabIndex = 1;
            this.buttonstop.Text = "Stop Camera";
            this.buttonstop.UseVisualStyleBackColor = true;
            this.comboBoxaudiocompressor.FormattingEnabled = true;
            this.comboBoxaudiocompressor.Location = new System.Drawing.Point(105, 8);
            this.comboBoxaudiocompressor.Name = "comboBoxaudiocompressor";
            this.comboBoxaudiocompressor.Size = new System.Drawing.Size(155, 21);
            this.comboBoxaudiocompressor.TabIndex = 3;
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.buttonstart);
            this.panel2.Controls.Add(this.comboBoxvideoresolution);
            this.panel2.Controls.Add(this.buttonstop);
            this.panel2.Controls.Add(this.buttonpreviewenable);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.comboBoxcountdown);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.comboBoxvideodevice);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.comboBoxaudiodevice);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.comboBoxvideocompressor);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.comboBoxaudiocompressor);
            this.panel2.Location = new System.Drawing.Point(244, 7);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(268, 207);
            this.panel2.TabIndex = 4;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(203, 156);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(19, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "00";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 65);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Video Resolution:";
            this.comboBoxvideoresolution.FormattingEnabled = true;
            this.comboBoxvideoresolution.Location = new System.Drawing.Point(105, 62);
            this.comboBoxvideoresolution.Name = "comboBoxvideoresolution";
            this.comboBoxvideoresolution.Size = new System.Drawing.Size(155, 21);
            this.comboBoxvideoresolution.TabIndex = 14;
            this.buttonpreviewenable.Location = new System.Drawing.Point(172, 182);
            this.buttonpreviewenable.Name = "buttonpreviewenable";
            this.buttonpreviewenable.Size = new System.Drawing.Size(93, 22);
            this.buttonpreviewenable.TabIndex = 13;
            this.buttonpreviewenable.Text = "Disable Preview";
            this.buttonpreviewenable.UseVisualStyleBackColor = true;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 156);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Countdown:";
            this.comboBoxcountdown.FormattingEnabled = true;
            this.comboBoxcountdown.Location = new System.Drawing.Point(105, 153);
            this.comboBoxcountdown.Name = "comboBoxcountdown";
            this.comboBoxcountdown.Size = new System.Drawing.Size(58, 21);
            this.comboBoxcountdown.TabIndex = 11;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 124);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Video Device:";
            this.comboBoxvideodevice.FormattingEnabled = true;
            this.comboBoxvideodevice.Location = new System.Drawing.Point(105, 121);
            this.comboBoxvideodevice.Name = "comboBoxvideodevice";
            this.comboBoxvideodevice.Size = new System.Drawing.Size(155, 21);
            this.comboBoxvideodevice.TabIndex = 9;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 97);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Audio Device:";
            this.comboBoxaudiodevice.FormattingEnabled = true;
            this.comboBoxaudiodevice.Location = new System.Drawing.Point(105, 94);
            this.comboBoxaudiodevice.Name = "comboBoxaudiodevice";
            this.comboBoxaudiodevice.Size = new System.Drawing.Size(155, 21);
            this.comboBoxaudiodevice.TabIndex = 7;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Video Compresor:";
            this.comboBoxvideocompressor.FormattingEnabled = true;
            this.comboBoxvideocompressor.Location = new System.Drawing.Point(105, 35);
            this.comboBoxvideocompressor.Name = "comboBoxvideocompressor";
            this.comboBoxvideocompressor.Size = new System.Drawing.Size(155, 21);
            this.comboBoxvideocompressor.TabIndex = 5;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Audio Compresor:";
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.buttonstoprecording);
            this.panel3.Controls.Add(this.buttonstartrecording);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.textBoxmedianame);
            this.panel3.Location = new System.Drawing.Point(12, 220);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(500, 52);
            this.panel3.TabIndex = 5;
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
            this.panel1.BackgroundImage = global::viewerlp.Properties.Resources.presentation;
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Location = new System.Drawing.Point(12, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(226, 207);
            this.panel1.TabIndex = 2;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(524, 304);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Enabled = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(530, 336);
            this.MinimumSize = new System.Drawing.Size(530, 336);
            this.Name = "HighEfficiencyRecordingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "High Efficiency Recording";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }
        
    }
}
