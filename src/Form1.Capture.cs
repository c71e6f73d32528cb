/*
 * Drives live capture from a DirectShow camera or the whole desktop through a VideoSourcePlayer,
 * and turns frames into JPEG bytes for an AVI writer. Device and resolution lists are filled
 * first: listdevices and LoadCamera for cameras, PrepareScreenCapture for the screen.
 * ChangeResolution or LoadScreen then attaches the source, starts the player and a one-second
 * timer, and turns off the screen saver. Each new frame passes through videoplayer_NewFrame, which
 * scales, mirrors or inverts it and, while recording, stores the encoded frame in jpegframe; the timer
 * computes the frame rate and, once recording starts, launches recorder_DoWork to write the latest
 * jpegframe at the chosen rate. Flags such as solocamera, soloscreen, otherresolution, recordingmedia
 * and writeposible carry state between the UI thread, the capture thread and these workers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime;
using System.Threading;
using System.Timers;
using AForge.Video;
using AForge.Video.DirectShow;
using DirectX.Capture;
using AForge.Controls;
using System.IO;
using System.Runtime.CompilerServices;
using NAudio.Wave;
using System.Runtime.InteropServices;
using SharpAvi;
using SharpAvi.Codecs;
using SharpAvi.Output;
using SharpAviAudio;
using SharpAviAudio.Output;
using System.Diagnostics;
using System.Linq;
namespace viewerlp
{
	public partial class Form1 : Form
	{
		
		/// <summary>
		/// Switches to camera mode: any recording is stopped, the device list is rebuilt, and the
		/// timer and player are torn down before flags and buttons are reset. listdevices must run
		/// before the cameramodeispermited test because it is what sets or clears that flag, and
		/// LoadCamera only runs when the flag is set.
		/// </summary>
		private void buttoncamera_Click(object sender, EventArgs e)
		{
			try
			{
				StopRecording();
				this.listdevices();
				if (this.fpstimer != null)
				{
					this.fpstimer.Stop();
					this.fpstimer.Dispose();
					this.fpstimer = null;
				}
				// WaitForStop blocks, so the source is detached below only after its capture
				// thread has ended.
				if (this.videoplayer.IsRunning)
				{
					this.videoplayer.Stop();
					this.videoplayer.WaitForStop();
				}
				if (this.videoplayer.VideoSource != null)
				{
					this.videoplayer.VideoSource = null;
				}
				if (this.stream != null)
				{
					this.stream = null;
				}
				this.otherresolution = false;
				this.buttonscreen.Enabled = true;
				this.buttonaudio.Enabled = true;
				this.buttonloadcamera.Enabled = true;
				this.buttonresolution.Enabled = true;
				this.buttonsavesnapshot.Enabled = true;
				this.buttontakesnapshot.Enabled = true;
				this.buttonStart.Enabled = false;
				this.buttonStop.Enabled = false;
				this.buttonhighefficiency.Enabled = true;
				this.screenmode = false;
				this.soloscreen = false;
				if (this.cameramodeispermited)
				{
					this.buttoncamera.Enabled = false;
					this.cameramode = true;
					this.LoadCamera();
				}
				if (!this.cameramodeispermited)
				{
					this.buttoncamera.Enabled = false;
					this.cameramode = false;
				}
				this.audiomode = false;
			}
			catch (Exception ex)
			{
				// Errors go to the shared exception window, with the message as its title and the
				// inner exception plus the Data collection's ToString text in label1.
				this.exception.Text = ex.Message;
				this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
				this.exception.Visible = true;
				this.exception.Focus();
			}
		}
		
		/// <summary>
		/// Stops the running player in either capture mode and re-enables Start; the timer, stream
		/// and flags stay as they are, so only frame delivery pauses.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.videoplayer != null)
				{
					if (this.solocamera || this.soloscreen)
					{
						if (this.videoplayer.IsRunning)
						{
							this.videoplayer.Stop();
							this.videoplayer.WaitForStop();
						}
						this.buttonStop.Enabled = false;
						this.buttonStart.Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				this.exception.Text = ex.Message;
				this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
				this.exception.Visible = true;
				this.exception.Focus();
			}
		}
		
		/// <summary>
		/// Fills the video device list from videosources and selects the first entry, which sets
		/// cameramodeispermited. An empty or null collection clears the flag, disables the camera
		/// button and shows a message in whichever language flag is set. Audio input devices are
		/// then enumerated through DirectShow and the first one is selected.
		/// </summary>
		private void listdevices()
		{
			try
			{
				if (this.videosources != null)
				{
					if (this.videosources.Count > 0)
					{
						// Clearing before refilling keeps repeated calls from duplicating entries,
						// so the Count == 0 test that follows holds here.
						if (this.listBoxvideodevice.Items.Count > 0)
						{
							this.listBoxvideodevice.Items.Clear();
						}
						if (this.listBoxvideodevice.Items.Count == 0)
						{
							try
							{
								foreach (FilterInfo filterInfo in this.videosources)
								{
									this.listBoxvideodevice.Items.Add(filterInfo.Name);
								}
								// SelectedIndex 0 throws if no entry was added, which lands in the
								// inner catch that reports missing cameras.
								this.listBoxvideodevice.SelectedIndex = 0;
								this.cameramodeispermited = true;
							}
							catch (Exception ex)
							{
								this.exception.WindowState = FormWindowState.Normal;
								if (this.languagesettedenglish)
								{
									this.exception.Text = "No cameras were founded connected to your PC.";
								}
								if (this.languagesettedspanish)
								{
									this.exception.Text = "No se encontraron dispositivos en tu computador.";
								}
								this.exception.label1.Text = ex.Message;
								this.exception.Activate();
							}
						}
					}
					if (this.videosources.Count == 0)
					{
						this.cameramodeispermited = false;
						this.buttoncamera.Enabled = false;
						this.exception.WindowState = FormWindowState.Normal;
						if (this.languagesettedenglish)
						{
							this.exception.Text = "Camera's null exception";
							this.exception.label1.Text = "No cameras were founded connected to your PC.";
						}
						if (this.languagesettedspanish)
						{
							this.exception.Text = "Excepción Cámara no encontrada";
							this.exception.label1.Text = "No se encontraron dispositivos en tu computador.";
						}
						this.exception.Activate();
					}
				}
				if (this.videosources == null)
				{
					this.exception.WindowState = FormWindowState.Normal;
					if (this.languagesettedenglish)
					{
						this.exception.Text = "Camera's null exception";
						this.exception.label1.Text = "No cameras were founded connected to your PC.";
					}
					if (this.languagesettedspanish)
					{
						this.exception.Text = "Excepción Cámara no encontrada";
						this.exception.label1.Text = "No se encontraron dispositivos en tu computador.";
					}
					this.exception.Activate();
				}
				// Audio devices are listed independently of the video result, so this still runs
				// when no camera was found.
				FilterInfoCollection filterInfoCollection = new FilterInfoCollection(FilterCategory.AudioInputDevice);
				if (filterInfoCollection != null && filterInfoCollection.Count > 0)
				{
					if (this.comboBoxaudiodevice.Items.Count > 0)
					{
						this.comboBoxaudiodevice.Items.Clear();
					}
					foreach (FilterInfo filterInfo in filterInfoCollection)
					{
						this.comboBoxaudiodevice.Items.Add(filterInfo.Name);
					}
					this.comboBoxaudiodevice.SelectedIndex = 0;
				}
			}
			catch (Exception ex2)
			{
				this.exception.Text = ex2.Message;
				this.exception.label1.Text = Convert.ToString(ex2.InnerException) + ". " + ex2.Data.ToString() + ".";
				this.exception.Visible = true;
				this.exception.Focus();
			}
		}
		
		/// <summary>
		/// Screen mode uses one pseudo device and a fixed resolution list whose first entry is the
		/// primary screen's own size, e.g. "1920x1080" on a full HD monitor, so the default
		/// selection needs no scaling. screenprepare gates LoadScreen, so this must run first.
		/// </summary>
		public void PrepareScreenCapture()
		{
			try
			{
				if (this.listBoxvideodevice.Items.Count > 0)
				{
					this.listBoxvideodevice.Items.Clear();
				}
				this.listBoxvideodevice.Items.Add("Primary Screen");
				if (this.listBoxresolution.Items.Count > 0)
				{
					this.listBoxresolution.Items.Clear();
				}
				this.listBoxresolution.Items.Add(Screen.PrimaryScreen.Bounds.Width.ToString() + "x" + Screen.PrimaryScreen.Bounds.Height.ToString());
				this.listBoxresolution.Items.Add("320x240");
				this.listBoxresolution.Items.Add("640x480");
				this.listBoxresolution.Items.Add("800x600");
				this.listBoxresolution.Items.Add("1280x960");
				this.listBoxresolution.Items.Add("1280x800");
				this.listBoxresolution.Items.Add("1280x720");
				this.listBoxresolution.Items.Add("1280x1024");
				this.listBoxresolution.Items.Add("1366x768");
				this.listBoxresolution.Items.Add("1920x1080");
				this.listBoxresolution.Items.Add("2048x1152");
				this.listBoxresolution.SelectedIndex = 0;
				// Resetting to Empty lets LoadScreen build the capture area afresh;
				// Rectangle.Union with an empty rectangle still takes in the point (0,0), so the
				// area spans from the origin to the far edge of every screen.
				this.screenArea = Rectangle.Empty;
				this.screenprepare = true;
				this.buttonStart.Enabled = false;
				this.buttonStop.Enabled = false;
			}
			catch (Exception ex)
			{
				this.screenprepare = false;
				if (this.languagesettedenglish)
				{
					this.exception.Text = "Video Conection Exception";
					this.exception.label1.Text = "Impossible to Initiate a Screen Lecture. Code:" + Convert.ToString(ex.InnerException);
				}
				if (this.languagesettedspanish)
				{
					this.exception.Text = "Excepción Conexión de Video";
					this.exception.label1.Text = "Imposible realizar preparar una captura de pantalla. Código:" + Convert.ToString(ex.InnerException);
				}
				this.exception.Visible = true;
				this.exception.Focus();
			}
		}
		
		/// <summary>
		/// Starts desktop capture: the selected "WxH" text sets the output size, the capture
		/// rectangle covers every attached screen, and the player, the one-second statistics timer
		/// and the power and screen saver overrides are started together. On failure the catch
		/// block stops the timer and player, restores the power and screen saver settings and shows
		/// the error in a message box.
		/// </summary>
		public void LoadScreen()
		{
			try
			{
				if (this.screenprepare)
				{
					// For "1366x768" the split gives width 1366 and height 768; a text without 'x'
					// makes index 1 throw and the catch block takes over.
					this.customnewheight = Convert.ToInt32(this.listBoxresolution.Text.Split(new char[]
					{
						'x'
					})[1]);
					this.customnewwidth = Convert.ToInt32(this.listBoxresolution.Text.Split(new char[]
					{
						'x'
					})[0]);
					foreach (Screen screen in Screen.AllScreens)
					{
						this.screenArea = Rectangle.Union(this.screenArea, screen.Bounds);
					}
					this.stream = new ScreenCaptureStream(this.screenArea);
					if (this.videoplayer.VideoSource != null)
					{
						this.videoplayer.VideoSource = null;
					}
					// Scaling is chosen by height alone: on a 1080-pixel-high primary screen
					// "1280x720" sets otherresolution, while a selection whose height equals the
					// screen's keeps frames at native size even if its width differs.
					if (!this.customnewheight.Equals(Screen.PrimaryScreen.Bounds.Height))
					{
						this.otherresolution = true;
					}
					if (this.customnewheight.Equals(Screen.PrimaryScreen.Bounds.Height))
					{
						this.otherresolution = false;
					}
					this.videoplayer.VideoSource = this.stream;
					// 1360 and 2544 are multiples of 16 while 1366 and 2538 are not; at 24 bits
					// per pixel they give rows of 4080 and 7632 bytes, both multiples of four,
					// whereas 1366 gives 4098 and 2538 gives 7614.
					if (this.customnewwidth == 1366)
					{
						this.customnewwidth = 1360;
					}
					if (this.customnewwidth == 2538)
					{
						this.customnewwidth = 2544;
					}
					this.videoplayer.NewFrame -= this.videoplayer_NewFrame;
					this.videoplayer.NewFrame += this.videoplayer_NewFrame;
					this.videoplayer.Start();
					this.newwidth = this.customnewwidth;
					this.newheigh = this.customnewheight;
					this.fpstimer = new System.Timers.Timer();
					this.fpstimer.Interval = 1000.0;
					this.fpstimer.Elapsed += this.fpstimer_Elapsed;
					this.soloscreen = true;
					this.fpstimer.Start();
					// This execution-state pair is matched by the pair in the catch block and in
					// StopCamera; the screen saver timeout is saved before turning it off so it
					// can be restored when capture stops.
					MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS | MiscNativeMethods.ES_AWAYMODE_REQUIRED);
					MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS | MiscNativeMethods.ES_DISPLAY_REQUIRED);
					if (ScreenSaver.GetScreenSaverActive())
					{
						this.screensavertimeout = ScreenSaver.GetScreenSaverTimeout();
						ScreenSaver.SetScreenSaverActive(0);
					}
					this.buttonStart.Enabled = false;
					this.buttonStop.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				// Errors while tearing down are swallowed so that the power and screen saver
				// settings below are still restored.
				try
				{
					if (this.soloscreen)
					{
						this.fpstimer.Stop();
						this.fpstimer.Dispose();
						this.fpstimer = null;
						this.canrecord = false;
					}
					if (this.videoplayer.IsRunning)
					{
						this.otherresolution = false;
						this.videoplayer.Stop();
						this.videoplayer.WaitForStop();
						this.canrecord = false;
					}
					if (this.videoplayer.VideoSource != null)
					{
						this.videoplayer.VideoSource = null;
					}
				}
				catch
				{
				}
				MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS);
				MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_SYSTEM_REQUIRED);
				if (this.screensavertimeout != 0)
				{
					ScreenSaver.SetScreenSaverTimeout(this.screensavertimeout);
					ScreenSaver.SetScreenSaverActive(1);
					this.screensavertimeout = 0;
				}
				this.soloscreen = false;
				this.buttonStart.Enabled = false;
				this.buttonStop.Enabled = false;
				if (this.languagesettedenglish)
				{
					MessageBox.Show(ex.Message, "Impossible to Conect");
				}
				if (this.languagesettedspanish)
				{
					MessageBox.Show(ex.Message, "Imposible conectar");
				}
			}
		}
		
		/// <summary>
		/// Runs once a second on a thread-pool thread. It stores the source's FramesReceived value
		/// in the ring buffer statcount and averages the filled slots: with samples 30, 28 and 32
		/// and statReady 3, fps is 30. Turning off cross-thread checks is what lets fpstext be
		/// written from this thread.
		/// </summary>
		private void fpstimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			Control.CheckForIllegalCrossThreadCalls = false;
			this.videopermise = true;
			this.lipsynck = 10;
			IVideoSource videoSource = this.videoplayer.VideoSource;
			if (this.videoSource != null || this.stream != null)
			{
				this.statcount[this.statIndex] = videoSource.FramesReceived;
				// statIndex wraps at statLength, and statReady grows until it reaches statLength,
				// so early averages divide only by the samples collected so far.
				if (++this.statIndex >= statLength)
				{
					this.statIndex = 0;
				}
				if (this.statReady < statLength)
				{
					this.statReady = this.statReady + 1;
				}
				this.fps = 0f;
				for (int i = 0; i < this.statReady; i++)
				{
					this.fps = this.fps + this.statcount[i];
				}
				this.fps /= this.statReady;
				// The slot at the new index is cleared after averaging; the next tick overwrites
				// it before any sum reads it.
				this.statcount[this.statIndex] = 0;
				this.fpstext.Text = this.fps.ToString();
				this.canrecord = true;
				// writerpending works as a one-shot latch: recorder_DoWork clears it on entry, so later
				// ticks do not start another writer while it is cleared.
				if (this.recordingmedia && this.writerpending)
				{
					using (BackgroundWorker backgroundWorker = new BackgroundWorker())
					{
						backgroundWorker.DoWork += this.recorder_DoWork;
						backgroundWorker.RunWorkerAsync();
					}
				}
				// Outside recording the handler sleeps 10 × 95 ms = 950 ms before returning,
				// keeping this thread busy for most of the one-second interval.
				if (!this.recordingmedia)
				{
					while (this.lipsynck > 0)
					{
						this.lipsynck--;
						Thread.Sleep(95);
					}
				}
			}
		}
		
		/// <summary>
		/// Writes the most recent JPEG frame in jpegframe at a fixed pace until recordingmedia goes
		/// false, writing the same frame again if no new one has arrived. With newframerate 25 the
		/// period is 40 ms and each pass sleeps 35 ms; a newframerate of zero makes the decimal
		/// division throw before the loop starts.
		/// </summary>
		private void recorder_DoWork(object sender, DoWorkEventArgs e)
		{
			double num = (double)(1000m / this.newframerate);
			this.writerpending = false;
			while (this.recordingmedia)
			{
				if (!this.InPause && this.recordingmedia)
				{
					// videoavistream is the video-only output and vidstream the stream in the combined
					// audio-video file, chosen by audiovideo; writeposible is set by
					// videoplayer_NewFrame once a frame has been encoded. Every frame is passed as
					// a key frame, each being a self-contained JPEG.
					if (this.videoavistream != null && this.videoavi != null && this.jpegframe != null && this.writeposible && !this.audiovideo)
					{
						this.videoavistream.WriteFrame(true, this.jpegframe, 0, this.jpegframe.Length);
					}
					else if (this.vidstream != null && this.mixedavi != null && this.jpegframe != null && this.writeposible && this.audiovideo)
					{
						this.vidstream.WriteFrame(true, this.jpegframe, 0, this.jpegframe.Length);
					}
				}
				Thread.Sleep(TimeSpan.FromMilliseconds(num - 5.0));
			}
		}
		
		/// <summary>
		/// Points the capture device at the selected entry's moniker and lists each frame size it
		/// reports as "WxH", selecting the first and copying it into newwidth and newheigh.
		/// cameraprepare is set only when the device reports at least one capability, and
		/// ChangeResolution does nothing until it is.
		/// </summary>
		private void LoadCamera()
		{
			try
			{
				if (this.videosources.Count > 0 && this.listBoxvideodevice.Items.Count > 0)
				{
					this.videoSource.Source = this.videosources[this.listBoxvideodevice.SelectedIndex].MonikerString;
					if (this.videoSource.VideoCapabilities.Length > 0)
					{
						this.highestSolution = "0;0";
						this.highestsolution2 = "0;0";
						if (this.listBoxresolution.Items.Count > 0)
						{
							this.listBoxresolution.Items.Clear();
						}
						foreach (VideoCapabilities videoCapabilities in this.videoSource.VideoCapabilities)
						{
							this.listBoxresolution.Items.Add(string.Format("{0}x{1}", videoCapabilities.FrameSize.Width, videoCapabilities.FrameSize.Height));
						}
						this.listBoxresolution.SelectedIndex = 0;
						this.newwidth = Convert.ToInt32(this.listBoxresolution.Text.Split(new char[]
						{
							'x'
						})[0]);
						this.newheigh = Convert.ToInt32(this.listBoxresolution.Text.Split(new char[]
						{
							'x'
						})[1]);
						this.highestSolution = this.newwidth.ToString();
						this.highestsolution2 = this.newheigh.ToString();
						this.cameraprepare = true;
					}
				}
			}
			catch (Exception ex)
			{
				this.cameraprepare = false;
				this.videoSource.Source = null;
				this.exception.Text = ex.Message;
				this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
				this.exception.Visible = true;
				this.exception.Focus();
				this.buttonStart.Enabled = false;
				this.buttonStop.Enabled = false;
			}
		}
		
		/// <summary>
		/// Applies the selected capability to the camera and starts it; the list index maps
		/// straight to VideoCapabilities because LoadCamera filled the list in that order. Apart
		/// from the capability choice, both branches repeat LoadScreen's start sequence: player,
		/// timer, power state and screen saver.
		/// </summary>
		private void ChangeResolution()
		{
			try
			{
				if (this.listBoxresolution.Items.Count > 0 && this.cameraprepare)
				{
					this.videoSource.VideoResolution = this.videoSource.VideoCapabilities[this.listBoxresolution.SelectedIndex];
					if (this.videoplayer.VideoSource != null)
					{
						this.videoplayer.VideoSource = null;
					}
					this.videoplayer.VideoSource = this.videoSource;
					this.customnewheight = Convert.ToInt32(this.listBoxresolution.Text.Split(new char[]
					{
						'x'
					})[1]);
					this.customnewwidth = Convert.ToInt32(this.listBoxresolution.Text.Split(new char[]
					{
						'x'
					})[0]);
					// For a camera, otherresolution is set only for these two widths, so a
					// 1366x768 capability is delivered but scaled to 1360x768 in
					// videoplayer_NewFrame, while every other size is used as delivered.
					if (this.customnewwidth == 1366)
					{
						this.customnewwidth = 1360;
						this.otherresolution = true;
					}
					if (this.customnewwidth == 2538)
					{
						this.customnewwidth = 2544;
						this.otherresolution = true;
					}
					this.newheigh = this.customnewheight;
					this.newwidth = this.customnewwidth;
					this.videoplayer.NewFrame -= this.videoplayer_NewFrame;
					this.videoplayer.NewFrame += this.videoplayer_NewFrame;
					this.videoplayer.Start();
					this.solocamera = true;
					this.fpstimer = new System.Timers.Timer();
					this.fpstimer.Elapsed += this.fpstimer_Elapsed;
					this.fpstimer.Interval = 1000.0;
					this.fpstimer.Start();
					MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS | MiscNativeMethods.ES_AWAYMODE_REQUIRED);
					MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS | MiscNativeMethods.ES_DISPLAY_REQUIRED);
					if (ScreenSaver.GetScreenSaverActive())
					{
						this.screensavertimeout = ScreenSaver.GetScreenSaverTimeout();
						ScreenSaver.SetScreenSaverActive(0);
					}
					this.buttonStart.Enabled = false;
					this.buttonStop.Enabled = true;
				}
				// This branch falls back to the first capability when the resolution list is
				// empty.
				if (this.listBoxresolution.Items.Count == 0 && this.cameraprepare)
				{
					this.videoSource.VideoResolution = this.videoSource.VideoCapabilities[0];
					if (this.videoplayer.VideoSource != null)
					{
						this.videoplayer.VideoSource = null;
					}
					this.videoplayer.VideoSource = this.videoSource;
					this.customnewheight = Convert.ToInt32(this.listBoxresolution.Text.Split(new char[]
					{
						'x'
					})[1]);
					this.customnewwidth = Convert.ToInt32(this.listBoxresolution.Text.Split(new char[]
					{
						'x'
					})[0]);
					if (this.customnewwidth == 1366)
					{
						this.customnewwidth = 1360;
						this.otherresolution = true;
					}
					if (this.customnewwidth == 2538)
					{
						this.customnewwidth = 2544;
						this.otherresolution = true;
					}
					this.newheigh = this.customnewheight;
					this.newwidth = this.customnewwidth;
					this.videoplayer.NewFrame -= this.videoplayer_NewFrame;
					this.videoplayer.NewFrame += this.videoplayer_NewFrame;
					this.videoplayer.Start();
					this.fpstimer = new System.Timers.Timer();
					this.fpstimer.Elapsed += this.fpstimer_Elapsed;
					this.fpstimer.Interval = 1000.0;
					this.solocamera = true;
					this.fpstimer.Start();
					MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS | MiscNativeMethods.ES_AWAYMODE_REQUIRED);
					MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS | MiscNativeMethods.ES_DISPLAY_REQUIRED);
					if (ScreenSaver.GetScreenSaverActive())
					{
						this.screensavertimeout = ScreenSaver.GetScreenSaverTimeout();
						ScreenSaver.SetScreenSaverActive(0);
					}
					this.buttonStart.Enabled = false;
					this.buttonStop.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				// The error path stops the player, detaches the source, shows the error and
				// restores the execution state and the screen saver settings saved when capture
				// began.
				if (this.videoplayer.IsRunning)
				{
					this.videoplayer.Stop();
					this.canrecord = false;
				}
				if (this.solocamera)
				{
					try
					{
						this.fpstimer.Stop();
						this.fpstimer.Dispose();
						this.fpstimer = null;
						this.canrecord = false;
					}
					catch
					{
					}
				}
				this.solocamera = false;
				if (this.videoplayer.VideoSource != null)
				{
					this.videoplayer.VideoSource = null;
				}
				this.exception.Text = ex.Message;
				this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
				this.exception.Visible = true;
				this.exception.Focus();
				MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS);
				MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_SYSTEM_REQUIRED);
				if (this.screensavertimeout != 0)
				{
					ScreenSaver.SetScreenSaverTimeout(this.screensavertimeout);
					ScreenSaver.SetScreenSaverActive(1);
					this.screensavertimeout = 0;
				}
				this.buttonStart.Enabled = false;
				this.buttonStop.Enabled = false;
			}
		}
		
		/// <summary>
		/// Ends any capture: StopRecording runs ahead of the player, then the player is stopped and
		/// joined, the timer disposed, and power and screen saver settings restored. If no timer
		/// exists, the Stop call throws and the handler reports it before the restore steps run.
		/// </summary>
		private void StopCamera()
		{
			try
			{
				this.StopRecording();
				this.canrecord = false;
				this.otherresolution = false;
				if (this.solocamera)
				{
					this.solocamera = false;
				}
				if (this.soloscreen)
				{
					this.otherresolution = false;
					this.soloscreen = false;
				}
				this.videoplayer.Stop();
				this.videoplayer.WaitForStop();
				this.fpstimer.Stop();
				this.fpstimer.Dispose();
				this.fpstimer = null;
				MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_CONTINUOUS);
				MiscNativeMethods.SetThreadExecutionState(MiscNativeMethods.ES_SYSTEM_REQUIRED);
				if (this.screensavertimeout != 0)
				{
					ScreenSaver.SetScreenSaverTimeout(this.screensavertimeout);
					ScreenSaver.SetScreenSaverActive(1);
					this.screensavertimeout = 0;
				}
			}
			catch (Exception ex)
			{
				this.exception.Text = ex.Message;
				this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
				this.exception.Visible = true;
				this.exception.Focus();
			}
		}
		
		/// <summary>
		/// Returns a new bitmap of the given size with the whole source stretched into it; the
		/// source is left unchanged.
		/// </summary>
		private static Bitmap ResizeMyBitmap(Bitmap source, int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.DrawImage(source, 0, 0, width, height);
			}
			return bitmap;
		}
		
		/// <summary>
		/// Runs on the video source's thread for every frame and may replace the frame through the
		/// ref parameter. Steps keep a fixed order: cursor overlay for the screen, scaling to the
		/// custom size, left-right mirroring for the camera, colour inversion, and, while
		/// recording, packing and JPEG-encoding into jpegframe for recorder_DoWork.
		/// </summary>
		private void videoplayer_NewFrame(object sender, ref Bitmap image)
		{
			try
			{
				if (this.solocamera || this.soloscreen)
				{
					if (this.showcursor && this.soloscreen)
					{
						image = CaptureDesktopWithCursor(image);
					}
					if (this.solocamera && this.otherresolution)
					{
						image = Form1.resizeBitmap(image, this.customnewwidth, this.customnewheight);
						this.newwidth = this.customnewwidth;
						this.newheigh = this.customnewheight;
					}
					if (this.soloscreen && this.otherresolution)
					{
						image = Form1.resizeBitmap(image, this.customnewwidth, this.customnewheight);
						this.newwidth = this.customnewwidth;
						this.newheigh = this.customnewheight;
					}
					// At native size the output follows the frame itself, e.g. two 1920x1080
					// screens side by side yield 3840x1080.
					if (this.soloscreen && !this.otherresolution)
					{
						this.newwidth = image.Width;
						this.newheigh = image.Height;
					}
					if (!this.soloscreen)
					{
						image = this.rotateInternalxFunction(image);
					}
					if (this.negativafilterbool)
					{
						this.Invert(image);
					}
					// videopermise is set by the timer tick and by GetScreenshot.
					if (this.recordingmedia && !this.InPause && this.videopermise)
					{
						// The buffer is sized from the newwidth and newheigh set above, since
						// GetScreenshot redraws at exactly that size and copies buffer.Length
						// bytes out of the locked pixels.
						byte[] array = new byte[this.newwidth * this.newheigh * this.multiplier];
						if (this.recordingmedia)
						{
							this.GetScreenshot(array, image);
							this.jpegframe = this.ConvertBytestoJpegBytes(array, this.newwidth, this.newheigh);
						}
						// jpegframe is replaced by a new array rather than overwritten, so the writer
						// takes one complete encoded frame.
						this.writeposible = true;
					}
					GC.Collect();
				}
			}
			catch (Exception ex)
			{
				this.exception.Text = ex.Message;
				this.exception.label1.Text = Convert.ToString(ex.InnerException) + ". " + ex.Data.ToString() + ".";
				this.exception.Visible = true;
				this.exception.Focus();
			}
		}
		
		/// <summary>
		/// Draws the default mouse pointer onto the screen frame where the real pointer stands and
		/// returns the same bitmap. The frame starts at screenArea's corner, so the pointer's
		/// screen position is taken relative to it, less the pointer's hot spot.
		/// </summary>
		private Bitmap CaptureDesktopWithCursor(Bitmap image)
		{
			Point position = Cursor.Position;
			using (Graphics graphics = Graphics.FromImage(image))
			{
				Cursors.Default.Draw(graphics, new Rectangle(position.X - this.screenArea.X - Cursors.Default.HotSpot.X, position.Y - this.screenArea.Y - Cursors.Default.HotSpot.Y, Cursors.Default.Size.Width, Cursors.Default.Size.Height));
			}
			return image;
		}
		
		/// <summary>
		/// Turns the frame into its negative in place by flipping the bits of the three colour
		/// bytes of each pixel; a fourth (alpha) byte is left as it is. Returns the same bitmap.
		/// </summary>
		private unsafe Bitmap Invert(Bitmap image)
		{
			System.Drawing.Imaging.BitmapData bitmapData = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, image.PixelFormat);
			int pixelsize = System.Drawing.Image.GetPixelFormatSize(image.PixelFormat) / 8;
			int colourbytes = Math.Min(3, pixelsize);
			byte* ptr = (byte*)bitmapData.Scan0.ToPointer();
			for (int i = 0; i < image.Height; i++)
			{
				byte* row = ptr + i * bitmapData.Stride;
				for (int j = 0; j < image.Width * pixelsize; j += pixelsize)
				{
					for (int k = 0; k < colourbytes; k++)
					{
						row[j + k] = (byte)(255 - row[j + k]);
					}
				}
			}
			image.UnlockBits(bitmapData);
			return image;
		}
		
		/// <summary>
		/// Wraps the packed pixel buffer in a bitmap without copying, by pinning the array and
		/// passing its address, then saves that bitmap as JPEG to memory. The stride rounds each
		/// row up to whole 32-bit words: 1360 pixels at 24 bits give 4 × ((32640 + 31) / 32) = 4080
		/// bytes. A bitsperpixel other than 32, 24 or 16 runs no branch and yields an empty array.
		/// </summary>
		private byte[] ConvertBytestoJpegBytes(byte[] pixels32bpp, int w, int H)
		{
			GCHandle gchandle = GCHandle.Alloc(pixels32bpp, GCHandleType.Pinned);
			int num = 4 * ((this.bitsperpixel * w + 31) / 32);
			MemoryStream memoryStream = new MemoryStream();
			if (this.bitsperpixel == 32)
			{
				// The handle is freed only after Save, because the bitmap reads straight from the
				// pinned memory.
				Bitmap bitmap = new Bitmap(w, H, num, System.Drawing.Imaging.PixelFormat.Format32bppArgb, gchandle.AddrOfPinnedObject());
				bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
				bitmap.Dispose();
				gchandle.Free();
			}
			if (this.bitsperpixel == 24)
			{
				Bitmap bitmap2 = new Bitmap(w, H, num, System.Drawing.Imaging.PixelFormat.Format24bppRgb, gchandle.AddrOfPinnedObject());
				bitmap2.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
				bitmap2.Dispose();
				gchandle.Free();
			}
			if (this.bitsperpixel == 16)
			{
				Bitmap bitmap3 = new Bitmap(w, H, num, System.Drawing.Imaging.PixelFormat.Format16bppArgb1555, gchandle.AddrOfPinnedObject());
				bitmap3.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Jpeg);
				bitmap3.Dispose();
				gchandle.Free();
			}
			return memoryStream.ToArray();
		}
		
		/// <summary>
		/// Scales the whole original into a new newX by newY bitmap, following DrawImage's image,
		/// destination, source, unit order.
		/// </summary>
		public static Bitmap resizeBitmap(Bitmap original, int newX, int newY)
		{
			Rectangle sourceRect = new Rectangle(0, 0, original.Width, original.Height);
			Rectangle destRect = new Rectangle(0, 0, newX, newY);
			// The new bitmap takes the default 32-bit ARGB format whatever the original's format.
			Bitmap bitmap = new Bitmap(newX, newY);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.DrawImage(original, destRect, sourceRect, GraphicsUnit.Pixel);
			}
			return bitmap;
		}
		
		/// <summary>
		/// Same scaling as ResizeMyBitmap as an instance method: the source is stretched into a new
		/// w by h bitmap.
		/// </summary>
		private Bitmap replaceBitmap(Bitmap source, int w, int h)
		{
			Bitmap bitmap = new Bitmap(w, h);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.DrawImage(source, 0, 0, w, h);
			}
			return bitmap;
		}
		
		/// <summary>
		/// Redraws the frame at newwidth by newheigh, locks it in the pixel format matching
		/// bitsperpixel so GDI+ converts it, and copies buffer.Length bytes from the first scan
		/// line. The copy is contiguous, so the buffer matches the locked layout only when rows
		/// carry no padding, as with widths 1360 and 2544 at 24 bits.
		/// </summary>
		private void GetScreenshot(byte[] buffer, Bitmap image)
		{
			using (Bitmap bitmap = new Bitmap(this.newwidth, this.newheigh))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.DrawImage(image, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
					if (this.bitsperpixel == 32)
					{
						System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
						Marshal.Copy(bitmapData.Scan0, buffer, 0, buffer.Length);
						bitmap.UnlockBits(bitmapData);
					}
					if (this.bitsperpixel == 24)
					{
						System.Drawing.Imaging.BitmapData bitmapData2 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
						Marshal.Copy(bitmapData2.Scan0, buffer, 0, buffer.Length);
						bitmap.UnlockBits(bitmapData2);
					}
					if (this.bitsperpixel == 16)
					{
						System.Drawing.Imaging.BitmapData bitmapData3 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format16bppArgb1555);
						Marshal.Copy(bitmapData3.Scan0, buffer, 0, buffer.Length);
						bitmap.UnlockBits(bitmapData3);
					}
				}
				this.videopermise = true;
			}
		}
		
		/// <summary>
		/// Rotates a 32-bit image by 90, 180 or 270 degrees into rotatedBitmap, which must have
		/// width and height swapped for 90 and 270. Pixels are addressed as ints with the row width
		/// as pitch, which holds because 32-bit rows never need padding. Any other angle copies
		/// nothing.
		/// </summary>
		private unsafe static void InternalRotateImage(int rotationAngle, Bitmap originalBitmap, Bitmap rotatedBitmap)
		{
			int width = rotatedBitmap.Width;
			int height = rotatedBitmap.Height;
			int width2 = originalBitmap.Width;
			int height2 = originalBitmap.Height;
			int num = width - 1;
			int num2 = height - 1;
			System.Drawing.Imaging.BitmapData bitmapData = originalBitmap.LockBits(new Rectangle(0, 0, width2, height2), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
			System.Drawing.Imaging.BitmapData bitmapData2 = rotatedBitmap.LockBits(new Rectangle(0, 0, rotatedBitmap.Width, rotatedBitmap.Height), System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
			int* ptr = (int*)bitmapData.Scan0.ToPointer();
			int* ptr2 = (int*)bitmapData2.Scan0.ToPointer();
			switch (rotationAngle)
			{
			// In a 3x2 source the top-left pixel (j 0, i 0) goes to column num − 0 = 1 of row 0 in
			// the 2x3 result, the top-right corner: a clockwise turn.
			case 90:
				for (int i = 0; i < height2; i++)
				{
					int num3 = num - i;
					for (int j = 0; j < width2; j++)
					{
						int num4 = j + i * width2;
						int num6 = num3 + j * width;
						ptr2[num6] = ptr[num4];
					}
				}
				break;
			case 180:
				for (int k = 0; k < height2; k++)
				{
					int num7 = (num2 - k) * width;
					for (int l = 0; l < width2; l++)
					{
						int num8 = l + k * width2;
						int num9 = num - l;
						int num10 = num9 + num7;
						ptr2[num10] = ptr[num8];
					}
				}
				break;
			// Pixel (n, m) goes to column m, row num2 − n, so the top-left pixel of a 3x2 source
			// lands bottom-left in the 2x3 result: a counter-clockwise turn.
			case 270:
				for (int m = 0; m < height2; m++)
				{
					for (int n = 0; n < width2; n++)
					{
						int num12 = n + m * width2;
						int num13 = num2 - n;
						int num14 = m + num13 * width;
						ptr2[num14] = ptr[num12];
					}
				}
				break;
			}
			originalBitmap.UnlockBits(bitmapData);
			rotatedBitmap.UnlockBits(bitmapData2);
		}
		
		/// <summary>
		/// Both helpers change the bitmap in place and return the same instance; this one turns it
		/// 180 degrees, the next mirrors it left to right, as videoplayer_NewFrame does to camera
		/// frames.
		/// </summary>
		public Bitmap rotateInternalFunction(Bitmap bitmap)
		{
			bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
			return bitmap;
		}
		
		public Bitmap rotateInternalxFunction(Bitmap bitmap)
		{
			bitmap.RotateFlip(RotateFlipType.RotateNoneFlipX);
			return bitmap;
		}
		
		/// <summary>
		/// Flips a copy of the image top to bottom by swapping each upper-half pixel with the one
		/// in the same column of the mirrored row. Pixels are read as ints with the row width as
		/// pitch, so it relies on a 32-bit format with stride equal to width × 4. num is half the
		/// pixel count: width 2, height 4 and stride 8 give 8 × 4 / 8 = 4 pixels, the first two
		/// rows.
		/// </summary>
		private unsafe static Bitmap MirrorVertical(Bitmap Imagen)
		{
			Bitmap bitmap = new Bitmap(Imagen);
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, bitmap.PixelFormat);
			IntPtr scan = bitmapData.Scan0;
			int* ptr = (int*)scan.ToPointer();
			int num = bitmapData.Stride * bitmap.Height / 8;
			int width = bitmapData.Width;
			int height = bitmapData.Height;
			for (int i = 0; i < num; i++)
			{
				int num2 = ptr[i];
				// With i = r × width + c the partner index reduces to width × (height − 1 − r) +
				// c; in a 4-row, 2-wide image i 0 swaps with 6, row 3 column 0. With an odd height
				// the middle row swaps with itself and stays unchanged.
				ptr[i] = ptr[width * (height - 2 * (i / width) - 1) + i];
				ptr[width * (height - 2 * (i / width) - 1) + i] = num2;
			}
			bitmap.UnlockBits(bitmapData);
			return bitmap;
		}
		
		/// <summary>
		/// Returns a new array with rows in reverse order and the input unchanged: with stride 4
		/// and 12 bytes, row 0 of the result is bytes 8–11 of the input. Bytes beyond a whole
		/// number of rows are not copied, so the matching tail of the result stays zero; the
		/// elapsed time goes to the console.
		/// </summary>
		private byte[] ReverseFrameInPlace2(int stride, byte[] framePixels)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			byte[] array = new byte[framePixels.Length];
			int num = framePixels.Length / stride;
			for (int i = 0; i < num; i++)
			{
				Array.Copy(framePixels, framePixels.Length - (i + 1) * stride, array, i * stride, stride);
			}
			stopwatch.Stop();
			Console.WriteLine("ReverseFrameInPlace2: {0}", stopwatch.Elapsed);
			return array;
		}
	}
}
