using System;
using System.Timers;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Shapes;
using DirectX.Capture;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using DirectShowLib;
using AForge.Controls;
using AForge.Video;
using AForge.Video.DirectShow;
using SharpAviAudio;
using SharpAviAudio.Output;
using SharpAvi;
using AForge;
using AForge.Imaging;
using AForge.Imaging.Filters;
using System.ComponentModel.Design;
using System.Security.Cryptography;
using System.Media;
using NAudio.Wave;
using NAudio.CoreAudioApi;
using NAudio.Codecs;
using File = System.IO.File;
using System.Windows.Media.Media3D;
using System.IO;
using SharpAvi.Output;
using System.Windows;
using Clipboard = System.Windows.Forms.Clipboard;


namespace viewerlp
{
	using BetterListBox = global::BetterListBox.BetterListBox;

	public partial class Form1 : Form
	{
		/// <summary>
		/// Qualified because System.Timers is also imported. This timer ticks on the UI thread, so
		/// its handler may touch controls directly.
		/// </summary>
		private System.Windows.Forms.Timer counter;

		private System.Windows.Forms.Timer countdown;

		/// <summary>
		/// System.Windows.Shapes also defines Rectangle, so this pixel area needs the
		/// System.Drawing name.
		/// </summary>
		private System.Drawing.Rectangle screenArea;

		private IContainer components;

		private Panel panel1;

		private Panel panel2;

		private Panel panel3;

		private GroupBox groupBox1;

		private Label label2;

		private Label label1;

		private Label labeltimer;

		private Label label3;

		public bool overridefile;

		private ScreenCaptureStream stream;

		private Button buttonaudio;

		private Label label5;

		public FilterInfoCollection videosources;

		private Button buttonscreen;

		private Button buttoncamera;

		private Button buttonloadcamera;

		public bool takingsnapshot;

		private Button buttonresolution;

		private Button buttonsavesnapshot;

		private PictureBox pictureBox2;

		public Bitmap snapshotbitmap;

		public bool sepiafilterbool;

		public bool grayscalefilterbool;

		public bool mirrorfilterbool;

		public bool negativafilterbool;

		private bool screenmode;

		private bool cameramode;

		private bool audiomode;

		private string snapshotname;

		private GroupBox groupBox2;

		private Label label6;

		private GroupBox groupBox3;

		private TextBox textBoxsnapshotfilename;

		private Label label9;

		private TextBox textBoxmediafilename;

		private Label label8;

		private Panel panel4;

		private BetterListBox listBoxvideodevice;

		private BetterListBox listBoxcountdown;

		private BetterListBox listBoxresolution;

		private Panel panel6;

		private Button buttontakesnapshot;

		private Panel panel7;

		private Button buttonStop;

		private Button buttonStart;

		private Label fpstext;

		private VideoSourcePlayer videoplayer;

		private CheckBox checkBox1;

		private CheckBox checkBox2;

		private Label label12;

		private Label label11;

		private RadioButton radioButtonnonefilter;

		private RadioButton radioButtonsepia;

		private RadioButton radioButtonnegative;

		private RadioButton radioButtonmirror;

		private RadioButton radioButtongray;

		private bool cameramodeispermited;

		private bool canrecord;

		private int customnewheight;

		private int customnewwidth;

		private bool otherresolution;

		private bool writerpending;

		private int pq;

		private int pc;

		private int pt;

		private int ps;

		private int bitsperpixel;

		private Button buttonsetaudio;

		private BetterListBox comboBox2;

		private BackgroundWorker mixerworker;

		public bool recordmic;

		public bool recordsystem;

		private WasapiLoopbackCapture wasapi;

		private KeyboardHook keyboardhook;

		public int bytesPerSecond;

		public int granularity;

		public int channelcount;

		public int bitsPerSample;

		public int sampleRate;

		public int averageBytesPerSecond;

		private WaveOut waveOut;

		public BufferedWaveProvider waveProvider;

		private Panel panel8;

		private Button buttonabout;

		private Button buttonhelp;

		private int multiplier;

		private Button buttonhighefficiency;

		private BackgroundWorker customworker;

		private Panel panel9;

		private Label label10;

		private RadioButton radioButtonspanish;

		private RadioButton radioButtonenglish;

		private ElementHost elementHost1;

		private Ellipse ellipse;

		private ElementHost elementHost2;

		private Ellipse ellipse1;

		/// <summary>
		/// WPF shape, hosted through an ElementHost rather than drawn by Windows Forms.
		/// </summary>
		private System.Windows.Shapes.Rectangle rectangle1;

		private ElementHost elementHost3;

		private CheckBox checkBoxdefaultcompressor;

		private decimal framerate;

		private int u;

		private string videopath;

		private string audiopath;

		private string newpath;

		private Label labelstop;

		private Label label14;

		private Label label13;

		private CheckBox checkBox3;

		private Button buttoncrop;

		private ComboBox comboBoxquality;

		private Label label7;

		private Panel panel10;

		private CheckBox checkBoxcrop;

		private ComboBox comboBox1;

		private Label labelbits;

		private CheckBox checkBox4;

		private Button button1buy;

		private ComboBox comboBoxsecond;

		private ComboBox comboBoxhour;

		private ComboBox comboBoxminute;

		private WaveIn wavein;

		private float fps;

		private CheckBox checkBoxcursor;

		private Label labelrate;

		private ComboBox comboBox3;

		private CheckBox checkBoxmic;

		private Panel panel5;

		private ComboBox comboBoxaudiodevice;

		private CheckBox checkBoxsystem;

		/// <summary>
		/// Unlike the Forms timers above, Elapsed is raised on a thread-pool thread unless
		/// SynchronizingObject is set, so controls must not be touched from it directly.
		/// </summary>
		private System.Timers.Timer fpstimer;

		private int statReady;

		private int statIndex;

		private const int statLength = 15;

		public int seguidor;

		/// <summary>
		/// Both SharpAvi.Output and SharpAviAudio.Output are imported and both declare these stream
		/// and writer types, so an unqualified name would not compile.
		/// </summary>
		public SharpAvi.Output.IAviVideoStream videoavistream;

		public SharpAviAudio.Output.IAviVideoStream vidstream;

		public SharpAviAudio.Output.IAviAudioStream audstream;

		public byte[] framedata;

		public SharpAvi.Output.AviWriter videoavi;

		public SharpAviAudio.Output.AviWriter mixedavi;

		public WaveFileWriter writersound;

		/// <summary>
		/// Static, so one value is shared by every Form1 instance rather than held per window.
		/// </summary>
		public static IntPtr pointer;

		public SharpAvi.Output.EncodingVideoStreamWrapper encodingStream;

		public SharpAvi.Output.EncodingVideoStreamWrapper encodingStream2;

		/// <summary>
		/// Native COM call. reserved must be 0, and the int result is an HRESULT, where 0 means
		/// success and a negative value means failure.
		/// </summary>
		[DllImport("ole32.dll")]
		public static extern int CreateBindCtx(int reserved, out IBindCtx ppbc);

		/// <summary>
		/// Parses a display name into a moniker. pchEaten reports how many characters were
		/// consumed, and LPWStr marshals the string as UTF-16.
		/// </summary>
		[DllImport("ole32.dll")]
		public static extern int MkParseDisplayName(IBindCtx pcb, [MarshalAs(UnmanagedType.LPWStr)] string szUserName, out int pchEaten, out IMoniker ppmk);

		private bool cameraprepare;

		private decimal newframerate;

		private bool writeposible;

		private bool terminated;

		private bool recordingmedia;

		public CountdownWindow contador;

		public ExceptionWindow exception;

		private bool countback;

		private bool screenprepare;

		private bool soloscreen;

		private bool solocamera;

		private bool languagesettedenglish;

		private bool languagesettedspanish;

		public bool InPause;

		private string highestSolution;

		private string highestsolution2;

		private int newwidth;

		private int newheigh;

		private int countdownseconds;

		/// <summary>
		/// Saved when capture turns the screen saver off; 0 while it is not off because of capture.
		/// </summary>
		private int screensavertimeout;

		private bool audiovideo;

		public bool formatlocked;

		private int cropwidth;

		private int cropheight;

		private bool cropimage;

		private bool usetimer;

		private int hourlimit;

		private int minutelimite;

		private int secondlimit;

		private Crop cropfilter;

		private bool cropingimage;

		private windowsselector cropselector;

		private bool showcursor;

		public bool usemeasuredfps;

		private int lipsynck;

		/// <summary>
		/// The disposing argument is false when called from a finalizer, and managed objects must
		/// not be touched then. Only the container is released here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components stays null when no designer component needed a container, so the check
			// avoids a NullReferenceException.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			// Always reached, so the Form still frees its window handle whichever branch ran.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-style construction of every control: created, set up, laid out and added to
		/// its container. No handler is attached here: the constructor attaches every one.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonscreen = new System.Windows.Forms.Button();
			this.buttoncamera = new System.Windows.Forms.Button();
			this.buttonaudio = new System.Windows.Forms.Button();
			this.buttonhighefficiency = new System.Windows.Forms.Button();
			this.panel9 = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.radioButtonenglish = new System.Windows.Forms.RadioButton();
			this.radioButtonspanish = new System.Windows.Forms.RadioButton();
			this.panel8 = new System.Windows.Forms.Panel();
			this.buttonhelp = new System.Windows.Forms.Button();
			this.buttonabout = new System.Windows.Forms.Button();
			this.button1buy = new System.Windows.Forms.Button();
			this.videoplayer = new AForge.Controls.VideoSourcePlayer();
			this.panel2 = new System.Windows.Forms.Panel();
			this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
			this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
			this.elementHost3 = new System.Windows.Forms.Integration.ElementHost();
			this.labeltimer = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.fpstext = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.listBoxvideodevice = new BetterListBox();
			this.buttonloadcamera = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.listBoxresolution = new BetterListBox();
			this.buttonresolution = new System.Windows.Forms.Button();
			this.panel7 = new System.Windows.Forms.Panel();
			this.buttonStart = new System.Windows.Forms.Button();
			this.buttonStop = new System.Windows.Forms.Button();
			this.checkBoxcursor = new System.Windows.Forms.CheckBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.radioButtonnonefilter = new System.Windows.Forms.RadioButton();
			this.radioButtonsepia = new System.Windows.Forms.RadioButton();
			this.radioButtonnegative = new System.Windows.Forms.RadioButton();
			this.radioButtonmirror = new System.Windows.Forms.RadioButton();
			this.radioButtongray = new System.Windows.Forms.RadioButton();
			this.panel10 = new System.Windows.Forms.Panel();
			this.checkBoxcrop = new System.Windows.Forms.CheckBox();
			this.buttoncrop = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.listBoxcountdown = new BetterListBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.comboBox2 = new BetterListBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxquality = new System.Windows.Forms.ComboBox();
			this.buttonsetaudio = new System.Windows.Forms.Button();
			this.checkBoxdefaultcompressor = new System.Windows.Forms.CheckBox();
			this.labelbits = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.checkBox4 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.labelstop = new System.Windows.Forms.Label();
			this.comboBoxhour = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.comboBoxminute = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.comboBoxsecond = new System.Windows.Forms.ComboBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.comboBoxaudiodevice = new System.Windows.Forms.ComboBox();
			this.labelrate = new System.Windows.Forms.Label();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.checkBoxmic = new System.Windows.Forms.CheckBox();
			this.checkBoxsystem = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.textBoxmediafilename = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxsnapshotfilename = new System.Windows.Forms.TextBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.buttontakesnapshot = new System.Windows.Forms.Button();
			this.buttonsavesnapshot = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.ellipse = new System.Windows.Shapes.Ellipse();
			this.ellipse1 = new System.Windows.Shapes.Ellipse();
			this.rectangle1 = new System.Windows.Shapes.Rectangle();
			this.panel1.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel10.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel5.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// panel1
			this.panel1.Controls.Add(this.buttonscreen);
			this.panel1.Controls.Add(this.buttoncamera);
			this.panel1.Controls.Add(this.buttonaudio);
			this.panel1.Controls.Add(this.buttonhighefficiency);
			this.panel1.Controls.Add(this.panel9);
			this.panel1.Controls.Add(this.panel8);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(900, 44);
			this.panel1.TabIndex = 0;
			// buttonscreen
			this.buttonscreen.Location = new System.Drawing.Point(8, 8);
			this.buttonscreen.Name = "buttonscreen";
			this.buttonscreen.Size = new System.Drawing.Size(90, 28);
			this.buttonscreen.TabIndex = 0;
			this.buttonscreen.Text = "Screen";
			this.buttonscreen.UseVisualStyleBackColor = true;
			// buttoncamera
			this.buttoncamera.Location = new System.Drawing.Point(104, 8);
			this.buttoncamera.Name = "buttoncamera";
			this.buttoncamera.Size = new System.Drawing.Size(90, 28);
			this.buttoncamera.TabIndex = 1;
			this.buttoncamera.Text = "Camera";
			this.buttoncamera.UseVisualStyleBackColor = true;
			// buttonaudio
			this.buttonaudio.Location = new System.Drawing.Point(200, 8);
			this.buttonaudio.Name = "buttonaudio";
			this.buttonaudio.Size = new System.Drawing.Size(90, 28);
			this.buttonaudio.TabIndex = 2;
			this.buttonaudio.Text = "Audio";
			this.buttonaudio.UseVisualStyleBackColor = true;
			// buttonhighefficiency
			this.buttonhighefficiency.Location = new System.Drawing.Point(296, 8);
			this.buttonhighefficiency.Name = "buttonhighefficiency";
			this.buttonhighefficiency.Size = new System.Drawing.Size(120, 28);
			this.buttonhighefficiency.TabIndex = 3;
			this.buttonhighefficiency.Text = "High Efficiency";
			this.buttonhighefficiency.UseVisualStyleBackColor = true;
			// panel9
			this.panel9.Controls.Add(this.label10);
			this.panel9.Controls.Add(this.radioButtonenglish);
			this.panel9.Controls.Add(this.radioButtonspanish);
			this.panel9.Location = new System.Drawing.Point(430, 4);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(205, 36);
			this.panel9.TabIndex = 4;
			// label10
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(3, 11);
			this.label10.Name = "label10";
			this.label10.TabIndex = 0;
			this.label10.Text = "Language";
			// radioButtonenglish
			this.radioButtonenglish.AutoSize = true;
			this.radioButtonenglish.Location = new System.Drawing.Point(70, 9);
			this.radioButtonenglish.Name = "radioButtonenglish";
			this.radioButtonenglish.Size = new System.Drawing.Size(62, 17);
			this.radioButtonenglish.TabIndex = 1;
			this.radioButtonenglish.Text = "English";
			// radioButtonspanish
			this.radioButtonspanish.AutoSize = true;
			this.radioButtonspanish.Location = new System.Drawing.Point(135, 9);
			this.radioButtonspanish.Name = "radioButtonspanish";
			this.radioButtonspanish.Size = new System.Drawing.Size(62, 17);
			this.radioButtonspanish.TabIndex = 2;
			this.radioButtonspanish.Text = "Español";
			// panel8
			this.panel8.Controls.Add(this.buttonhelp);
			this.panel8.Controls.Add(this.buttonabout);
			this.panel8.Controls.Add(this.button1buy);
			this.panel8.Location = new System.Drawing.Point(640, 4);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(256, 36);
			this.panel8.TabIndex = 5;
			// buttonhelp
			this.buttonhelp.Location = new System.Drawing.Point(3, 4);
			this.buttonhelp.Name = "buttonhelp";
			this.buttonhelp.Size = new System.Drawing.Size(70, 28);
			this.buttonhelp.TabIndex = 0;
			this.buttonhelp.Text = "Help";
			this.buttonhelp.UseVisualStyleBackColor = true;
			// buttonabout
			this.buttonabout.Location = new System.Drawing.Point(79, 4);
			this.buttonabout.Name = "buttonabout";
			this.buttonabout.Size = new System.Drawing.Size(70, 28);
			this.buttonabout.TabIndex = 1;
			this.buttonabout.Text = "About";
			this.buttonabout.UseVisualStyleBackColor = true;
			// button1buy
			this.button1buy.Location = new System.Drawing.Point(155, 4);
			this.button1buy.Name = "button1buy";
			this.button1buy.Size = new System.Drawing.Size(95, 28);
			this.button1buy.TabIndex = 2;
			this.button1buy.Text = "Buy LR";
			this.button1buy.UseVisualStyleBackColor = true;
			// videoplayer
			this.videoplayer.Location = new System.Drawing.Point(8, 50);
			this.videoplayer.Name = "videoplayer";
			this.videoplayer.Size = new System.Drawing.Size(480, 440);
			this.videoplayer.TabIndex = 1;
			// panel2
			this.panel2.Controls.Add(this.elementHost1);
			this.panel2.Controls.Add(this.elementHost2);
			this.panel2.Controls.Add(this.elementHost3);
			this.panel2.Controls.Add(this.labeltimer);
			this.panel2.Controls.Add(this.label11);
			this.panel2.Controls.Add(this.fpstext);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Location = new System.Drawing.Point(8, 496);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(480, 78);
			this.panel2.TabIndex = 2;
			// elementHost1
			this.elementHost1.Child = this.ellipse;
			this.elementHost1.Location = new System.Drawing.Point(4, 8);
			this.elementHost1.Name = "elementHost1";
			this.elementHost1.Size = new System.Drawing.Size(60, 60);
			this.elementHost1.TabIndex = 0;
			// elementHost2
			this.elementHost2.Child = this.ellipse1;
			this.elementHost2.Location = new System.Drawing.Point(70, 8);
			this.elementHost2.Name = "elementHost2";
			this.elementHost2.Size = new System.Drawing.Size(60, 60);
			this.elementHost2.TabIndex = 1;
			// elementHost3
			this.elementHost3.Child = this.rectangle1;
			this.elementHost3.Location = new System.Drawing.Point(136, 8);
			this.elementHost3.Name = "elementHost3";
			this.elementHost3.Size = new System.Drawing.Size(60, 60);
			this.elementHost3.TabIndex = 2;
			// labeltimer
			this.labeltimer.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
			this.labeltimer.Location = new System.Drawing.Point(204, 6);
			this.labeltimer.Name = "labeltimer";
			this.labeltimer.Size = new System.Drawing.Size(130, 30);
			this.labeltimer.TabIndex = 3;
			this.labeltimer.Text = "00:00:00";
			// label11
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(344, 14);
			this.label11.Name = "label11";
			this.label11.TabIndex = 4;
			this.label11.Text = "Current Fps";
			// fpstext
			this.fpstext.AutoSize = true;
			this.fpstext.Location = new System.Drawing.Point(420, 14);
			this.fpstext.Name = "fpstext";
			this.fpstext.TabIndex = 5;
			this.fpstext.Text = "0";
			// label3
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(206, 48);
			this.label3.Name = "label3";
			this.label3.TabIndex = 6;
			this.label3.Text = "Status: Waiting...";
			// groupBox1
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.listBoxvideodevice);
			this.groupBox1.Controls.Add(this.buttonloadcamera);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.listBoxresolution);
			this.groupBox1.Controls.Add(this.buttonresolution);
			this.groupBox1.Controls.Add(this.panel7);
			this.groupBox1.Controls.Add(this.panel4);
			this.groupBox1.Controls.Add(this.panel10);
			this.groupBox1.Location = new System.Drawing.Point(496, 50);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(396, 206);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.Text = "Video Properties";
			// label2
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 18);
			this.label2.Name = "label2";
			this.label2.TabIndex = 0;
			this.label2.Text = "Device";
			// listBoxvideodevice
			this.listBoxvideodevice.Location = new System.Drawing.Point(8, 34);
			this.listBoxvideodevice.Name = "listBoxvideodevice";
			this.listBoxvideodevice.Size = new System.Drawing.Size(240, 17);
			this.listBoxvideodevice.TabIndex = 1;
			// buttonloadcamera
			this.buttonloadcamera.Location = new System.Drawing.Point(256, 28);
			this.buttonloadcamera.Name = "buttonloadcamera";
			this.buttonloadcamera.Size = new System.Drawing.Size(130, 28);
			this.buttonloadcamera.TabIndex = 2;
			this.buttonloadcamera.Text = "Load Device";
			this.buttonloadcamera.UseVisualStyleBackColor = true;
			// label5
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 64);
			this.label5.Name = "label5";
			this.label5.TabIndex = 3;
			this.label5.Text = "Resolution";
			// listBoxresolution
			this.listBoxresolution.Location = new System.Drawing.Point(8, 80);
			this.listBoxresolution.Name = "listBoxresolution";
			this.listBoxresolution.Size = new System.Drawing.Size(240, 17);
			this.listBoxresolution.TabIndex = 4;
			// buttonresolution
			this.buttonresolution.Location = new System.Drawing.Point(256, 74);
			this.buttonresolution.Name = "buttonresolution";
			this.buttonresolution.Size = new System.Drawing.Size(130, 28);
			this.buttonresolution.TabIndex = 5;
			this.buttonresolution.Text = "Load Resolution";
			this.buttonresolution.UseVisualStyleBackColor = true;
			// panel7
			this.panel7.Controls.Add(this.buttonStart);
			this.panel7.Controls.Add(this.buttonStop);
			this.panel7.Controls.Add(this.checkBoxcursor);
			this.panel7.Location = new System.Drawing.Point(8, 112);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(380, 30);
			this.panel7.TabIndex = 6;
			// buttonStart
			this.buttonStart.Location = new System.Drawing.Point(0, 1);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(120, 28);
			this.buttonStart.TabIndex = 0;
			this.buttonStart.Text = "Start Preview";
			this.buttonStart.UseVisualStyleBackColor = true;
			// buttonStop
			this.buttonStop.Location = new System.Drawing.Point(126, 1);
			this.buttonStop.Name = "buttonStop";
			this.buttonStop.Size = new System.Drawing.Size(120, 28);
			this.buttonStop.TabIndex = 1;
			this.buttonStop.Text = "Stop Preview";
			this.buttonStop.UseVisualStyleBackColor = true;
			// checkBoxcursor
			this.checkBoxcursor.AutoSize = true;
			this.checkBoxcursor.Location = new System.Drawing.Point(256, 6);
			this.checkBoxcursor.Name = "checkBoxcursor";
			this.checkBoxcursor.Size = new System.Drawing.Size(62, 17);
			this.checkBoxcursor.TabIndex = 2;
			this.checkBoxcursor.Text = "Pointer";
			// panel4
			this.panel4.Controls.Add(this.radioButtonnonefilter);
			this.panel4.Controls.Add(this.radioButtonsepia);
			this.panel4.Controls.Add(this.radioButtonnegative);
			this.panel4.Controls.Add(this.radioButtonmirror);
			this.panel4.Controls.Add(this.radioButtongray);
			this.panel4.Location = new System.Drawing.Point(8, 146);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(380, 22);
			this.panel4.TabIndex = 7;
			// radioButtonnonefilter
			this.radioButtonnonefilter.AutoSize = true;
			this.radioButtonnonefilter.Checked = true;
			this.radioButtonnonefilter.Location = new System.Drawing.Point(0, 2);
			this.radioButtonnonefilter.Name = "radioButtonnonefilter";
			this.radioButtonnonefilter.Size = new System.Drawing.Size(74, 17);
			this.radioButtonnonefilter.TabIndex = 0;
			this.radioButtonnonefilter.Text = "No Filter";
			// radioButtonsepia
			this.radioButtonsepia.AutoSize = true;
			this.radioButtonsepia.Location = new System.Drawing.Point(78, 2);
			this.radioButtonsepia.Name = "radioButtonsepia";
			this.radioButtonsepia.Size = new System.Drawing.Size(50, 17);
			this.radioButtonsepia.TabIndex = 1;
			this.radioButtonsepia.Text = "Sepia";
			// radioButtonnegative
			this.radioButtonnegative.AutoSize = true;
			this.radioButtonnegative.Location = new System.Drawing.Point(140, 2);
			this.radioButtonnegative.Name = "radioButtonnegative";
			this.radioButtonnegative.Size = new System.Drawing.Size(68, 17);
			this.radioButtonnegative.TabIndex = 2;
			this.radioButtonnegative.Text = "Negative";
			// radioButtonmirror
			this.radioButtonmirror.AutoSize = true;
			this.radioButtonmirror.Location = new System.Drawing.Point(218, 2);
			this.radioButtonmirror.Name = "radioButtonmirror";
			this.radioButtonmirror.Size = new System.Drawing.Size(56, 17);
			this.radioButtonmirror.TabIndex = 3;
			this.radioButtonmirror.Text = "Mirror";
			// radioButtongray
			this.radioButtongray.AutoSize = true;
			this.radioButtongray.Location = new System.Drawing.Point(280, 2);
			this.radioButtongray.Name = "radioButtongray";
			this.radioButtongray.Size = new System.Drawing.Size(80, 17);
			this.radioButtongray.TabIndex = 4;
			this.radioButtongray.Text = "Gray Scale";
			// panel10
			this.panel10.Controls.Add(this.checkBoxcrop);
			this.panel10.Controls.Add(this.buttoncrop);
			this.panel10.Location = new System.Drawing.Point(8, 172);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(380, 28);
			this.panel10.TabIndex = 8;
			// checkBoxcrop
			this.checkBoxcrop.AutoSize = true;
			this.checkBoxcrop.Location = new System.Drawing.Point(0, 6);
			this.checkBoxcrop.Name = "checkBoxcrop";
			this.checkBoxcrop.Size = new System.Drawing.Size(68, 17);
			this.checkBoxcrop.TabIndex = 0;
			this.checkBoxcrop.Text = "Use Crop";
			// buttoncrop
			this.buttoncrop.Location = new System.Drawing.Point(90, 2);
			this.buttoncrop.Name = "buttoncrop";
			this.buttoncrop.Size = new System.Drawing.Size(80, 24);
			this.buttoncrop.TabIndex = 1;
			this.buttoncrop.Text = "Crop";
			this.buttoncrop.UseVisualStyleBackColor = true;
			// groupBox2
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.listBoxcountdown);
			this.groupBox2.Controls.Add(this.checkBox2);
			this.groupBox2.Controls.Add(this.comboBox2);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.comboBoxquality);
			this.groupBox2.Controls.Add(this.buttonsetaudio);
			this.groupBox2.Controls.Add(this.checkBoxdefaultcompressor);
			this.groupBox2.Controls.Add(this.labelbits);
			this.groupBox2.Controls.Add(this.comboBox1);
			this.groupBox2.Controls.Add(this.checkBox4);
			this.groupBox2.Controls.Add(this.checkBox3);
			this.groupBox2.Controls.Add(this.labelstop);
			this.groupBox2.Controls.Add(this.comboBoxhour);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.comboBoxminute);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.comboBoxsecond);
			this.groupBox2.Controls.Add(this.panel5);
			this.groupBox2.Location = new System.Drawing.Point(496, 260);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(396, 204);
			this.groupBox2.TabIndex = 4;
			this.groupBox2.Text = "Recording Properties";
			// label6
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 20);
			this.label6.Name = "label6";
			this.label6.TabIndex = 0;
			this.label6.Text = "Countdown";
			// listBoxcountdown
			this.listBoxcountdown.Location = new System.Drawing.Point(80, 18);
			this.listBoxcountdown.Name = "listBoxcountdown";
			this.listBoxcountdown.Size = new System.Drawing.Size(60, 17);
			this.listBoxcountdown.TabIndex = 1;
			// checkBox2
			this.checkBox2.AutoSize = true;
			this.checkBox2.Location = new System.Drawing.Point(160, 19);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(62, 17);
			this.checkBox2.TabIndex = 2;
			this.checkBox2.Text = "Use -->";
			// comboBox2
			this.comboBox2.Items.AddRange(new object[] {
				"1.0", "2.0", "5.0", "10.0", "15.0", "20.0", "25.0", "30.0"});
			this.comboBox2.Location = new System.Drawing.Point(230, 18);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(60, 17);
			this.comboBox2.TabIndex = 3;
			// label12
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(296, 20);
			this.label12.Name = "label12";
			this.label12.TabIndex = 4;
			this.label12.Text = "Defined Fps";
			// label7
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 52);
			this.label7.Name = "label7";
			this.label7.TabIndex = 5;
			this.label7.Text = "Quality:";
			// comboBoxquality
			this.comboBoxquality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxquality.Location = new System.Drawing.Point(80, 49);
			this.comboBoxquality.Name = "comboBoxquality";
			this.comboBoxquality.Size = new System.Drawing.Size(60, 21);
			this.comboBoxquality.TabIndex = 6;
			// buttonsetaudio
			this.buttonsetaudio.Location = new System.Drawing.Point(146, 48);
			this.buttonsetaudio.Name = "buttonsetaudio";
			this.buttonsetaudio.Size = new System.Drawing.Size(50, 23);
			this.buttonsetaudio.TabIndex = 7;
			this.buttonsetaudio.Text = "Set";
			this.buttonsetaudio.UseVisualStyleBackColor = true;
			// checkBoxdefaultcompressor
			this.checkBoxdefaultcompressor.AutoSize = true;
			this.checkBoxdefaultcompressor.Location = new System.Drawing.Point(206, 51);
			this.checkBoxdefaultcompressor.Name = "checkBoxdefaultcompressor";
			this.checkBoxdefaultcompressor.Size = new System.Drawing.Size(158, 17);
			this.checkBoxdefaultcompressor.TabIndex = 8;
			this.checkBoxdefaultcompressor.Text = "Use internal compressor";
			// labelbits
			this.labelbits.AutoSize = true;
			this.labelbits.Location = new System.Drawing.Point(8, 82);
			this.labelbits.Name = "labelbits";
			this.labelbits.TabIndex = 9;
			this.labelbits.Text = "Bits Per Pixel:";
			// comboBox1
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] {
				"16", "24", "32"});
			this.comboBox1.Location = new System.Drawing.Point(90, 79);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(50, 21);
			this.comboBox1.TabIndex = 10;
			// checkBox4
			this.checkBox4.AutoSize = true;
			this.checkBox4.Location = new System.Drawing.Point(160, 81);
			this.checkBox4.Name = "checkBox4";
			this.checkBox4.Size = new System.Drawing.Size(86, 17);
			this.checkBox4.TabIndex = 11;
			this.checkBox4.Text = "Audio/Video";
			// checkBox3
			this.checkBox3.AutoSize = true;
			this.checkBox3.Location = new System.Drawing.Point(8, 111);
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.Size = new System.Drawing.Size(104, 17);
			this.checkBox3.TabIndex = 12;
			this.checkBox3.Text = "Use time limit";
			// labelstop
			this.labelstop.AutoSize = true;
			this.labelstop.Location = new System.Drawing.Point(166, 112);
			this.labelstop.Name = "labelstop";
			this.labelstop.TabIndex = 13;
			this.labelstop.Text = "Stop at:";
			// comboBoxhour
			this.comboBoxhour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxhour.Items.AddRange(new object[] {
				"0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23"});
			this.comboBoxhour.Location = new System.Drawing.Point(222, 109);
			this.comboBoxhour.Name = "comboBoxhour";
			this.comboBoxhour.Size = new System.Drawing.Size(45, 21);
			this.comboBoxhour.TabIndex = 14;
			// label13
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(268, 112);
			this.label13.Name = "label13";
			this.label13.TabIndex = 15;
			this.label13.Text = ":";
			// comboBoxminute
			this.comboBoxminute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxminute.Location = new System.Drawing.Point(278, 109);
			this.comboBoxminute.Name = "comboBoxminute";
			this.comboBoxminute.Size = new System.Drawing.Size(45, 21);
			this.comboBoxminute.TabIndex = 16;
			// label14
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(324, 112);
			this.label14.Name = "label14";
			this.label14.TabIndex = 17;
			this.label14.Text = ":";
			// comboBoxsecond
			this.comboBoxsecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxsecond.Location = new System.Drawing.Point(334, 109);
			this.comboBoxsecond.Name = "comboBoxsecond";
			this.comboBoxsecond.Size = new System.Drawing.Size(45, 21);
			this.comboBoxsecond.TabIndex = 18;
			// panel5
			this.panel5.Controls.Add(this.comboBoxaudiodevice);
			this.panel5.Controls.Add(this.labelrate);
			this.panel5.Controls.Add(this.comboBox3);
			this.panel5.Controls.Add(this.checkBoxmic);
			this.panel5.Controls.Add(this.checkBoxsystem);
			this.panel5.Location = new System.Drawing.Point(6, 140);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(384, 58);
			this.panel5.TabIndex = 19;
			// comboBoxaudiodevice
			this.comboBoxaudiodevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxaudiodevice.Location = new System.Drawing.Point(2, 4);
			this.comboBoxaudiodevice.Name = "comboBoxaudiodevice";
			this.comboBoxaudiodevice.Size = new System.Drawing.Size(220, 21);
			this.comboBoxaudiodevice.TabIndex = 0;
			// labelrate
			this.labelrate.AutoSize = true;
			this.labelrate.Location = new System.Drawing.Point(230, 7);
			this.labelrate.Name = "labelrate";
			this.labelrate.TabIndex = 1;
			this.labelrate.Text = "Sample Rate:";
			// comboBox3
			this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox3.Items.AddRange(new object[] {
				"8000", "11025", "22050", "44100", "48000"});
			this.comboBox3.Location = new System.Drawing.Point(305, 4);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(75, 21);
			this.comboBox3.TabIndex = 2;
			// checkBoxmic
			this.checkBoxmic.AutoSize = true;
			this.checkBoxmic.Location = new System.Drawing.Point(2, 32);
			this.checkBoxmic.Name = "checkBoxmic";
			this.checkBoxmic.Size = new System.Drawing.Size(80, 17);
			this.checkBoxmic.TabIndex = 3;
			this.checkBoxmic.Text = "Microphone";
			// checkBoxsystem
			this.checkBoxsystem.AutoSize = true;
			this.checkBoxsystem.Location = new System.Drawing.Point(110, 32);
			this.checkBoxsystem.Name = "checkBoxsystem";
			this.checkBoxsystem.Size = new System.Drawing.Size(56, 17);
			this.checkBoxsystem.TabIndex = 4;
			this.checkBoxsystem.Text = "System";
			// groupBox3
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.textBoxmediafilename);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.textBoxsnapshotfilename);
			this.groupBox3.Controls.Add(this.checkBox1);
			this.groupBox3.Controls.Add(this.panel6);
			this.groupBox3.Location = new System.Drawing.Point(496, 468);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(396, 106);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.Text = "File Properties";
			// label8
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 20);
			this.label8.Name = "label8";
			this.label8.TabIndex = 0;
			this.label8.Text = "Recording name";
			// textBoxmediafilename
			this.textBoxmediafilename.Location = new System.Drawing.Point(142, 17);
			this.textBoxmediafilename.Name = "textBoxmediafilename";
			this.textBoxmediafilename.Size = new System.Drawing.Size(110, 20);
			this.textBoxmediafilename.TabIndex = 1;
			this.textBoxmediafilename.Text = "my media file";
			// label9
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 46);
			this.label9.Name = "label9";
			this.label9.TabIndex = 2;
			this.label9.Text = "Photo name";
			// textBoxsnapshotfilename
			this.textBoxsnapshotfilename.Location = new System.Drawing.Point(142, 43);
			this.textBoxsnapshotfilename.Name = "textBoxsnapshotfilename";
			this.textBoxsnapshotfilename.Size = new System.Drawing.Size(110, 20);
			this.textBoxsnapshotfilename.TabIndex = 3;
			this.textBoxsnapshotfilename.Text = "my photo file";
			// checkBox1
			this.checkBox1.AutoSize = true;
			this.checkBox1.Location = new System.Drawing.Point(8, 74);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(104, 17);
			this.checkBox1.TabIndex = 4;
			this.checkBox1.Text = "Overwrite file";
			// panel6
			this.panel6.Controls.Add(this.pictureBox2);
			this.panel6.Controls.Add(this.buttontakesnapshot);
			this.panel6.Controls.Add(this.buttonsavesnapshot);
			this.panel6.Location = new System.Drawing.Point(256, 14);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(134, 56);
			this.panel6.TabIndex = 5;
			// pictureBox2
			this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox2.Location = new System.Drawing.Point(0, 0);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(72, 54);
			this.pictureBox2.TabIndex = 0;
			// buttontakesnapshot
			this.buttontakesnapshot.Location = new System.Drawing.Point(76, 0);
			this.buttontakesnapshot.Name = "buttontakesnapshot";
			this.buttontakesnapshot.Size = new System.Drawing.Size(58, 26);
			this.buttontakesnapshot.TabIndex = 1;
			this.buttontakesnapshot.Text = "Take";
			this.buttontakesnapshot.UseVisualStyleBackColor = true;
			// buttonsavesnapshot
			this.buttonsavesnapshot.Location = new System.Drawing.Point(76, 28);
			this.buttonsavesnapshot.Name = "buttonsavesnapshot";
			this.buttonsavesnapshot.Size = new System.Drawing.Size(58, 26);
			this.buttonsavesnapshot.TabIndex = 2;
			this.buttonsavesnapshot.Text = "Save";
			this.buttonsavesnapshot.UseVisualStyleBackColor = true;
			// panel3
			this.panel3.Controls.Add(this.label1);
			this.panel3.Location = new System.Drawing.Point(0, 578);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(900, 22);
			this.panel3.TabIndex = 6;
			// label1
			this.label1.Location = new System.Drawing.Point(4, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(890, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Move your mouse over a control to know its attributes.";
			// Form1
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(900, 600);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.videoplayer);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.panel3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Recorder";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel9.ResumeLayout(false);
			this.panel9.PerformLayout();
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.panel7.ResumeLayout(false);
			this.panel7.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel10.ResumeLayout(false);
			this.panel10.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
