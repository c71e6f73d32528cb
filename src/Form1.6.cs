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

		private Button buttonstartstop;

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

		private bool usd;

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

		private Button buttonhhhh;

		private ComboBox comboBoxquality;

		private Label label7;

		private Panel panel10;

		private CheckBox checkBoxcrop;

		private ComboBox comboBox1;

		private Label labelbits;

		private CheckBox checkBox4;

		private Button button1buy;

		private ComboBox betterListBoxsecond;

		private ComboBox betterListBoxhour;

		private ComboBox betterListBoxminute;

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
		private System.Timers.Timer companion;

		private int statReady;

		private int statIndex;

		private const int statLength = 15;

		public int seguidor;

		/// <summary>
		/// Both SharpAvi.Output and SharpAviAudio.Output are imported and both declare these stream
		/// and writer types, so an unqualified name would not compile.
		/// </summary>
		public SharpAvi.Output.IAviVideoStream stream3;

		public SharpAviAudio.Output.IAviVideoStream vidstream;

		public SharpAviAudio.Output.IAviAudioStream audstream;

		public byte[] framedata;

		public SharpAvi.Output.AviWriter ko;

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

		private int y;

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

		private Crop cro;

		private bool cropingimage;

		private windowsselector hu;

		private bool showcursor;

		public bool checkedcheck;

		private int lipsynck;

		/// <summary>
		/// The disposing argument is false when called from a finalizer, and managed objects must
		/// not be touched then. Only the container is released here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components stays null when no designer component needed a container, so the check
			// avoids a NullReferenceException.
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			// Always reached, so the Form still frees its window handle whichever branch ran.
			base.Dispose(disposing);
		}
	}
}
