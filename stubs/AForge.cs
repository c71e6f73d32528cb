// Stand-in for the AForge.NET libraries (AForge.Video, AForge.Video.DirectShow, AForge.Controls,
// AForge.Imaging.Filters) with the members the program calls. ScreenCaptureStream grabs the screen
// for real; the machine has no camera or microphone, so DirectShow lists one stand-in camera, which
// draws generated frames at the chosen capability's size and rate, and one stand-in microphone.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace AForge.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; private set; }
    }

    public interface IVideoSource
    {
        event NewFrameEventHandler NewFrame;
        int FramesReceived { get; }
        bool IsRunning { get; }
        void Start();
        void SignalToStop();
        void WaitForStop();
        void Stop();
    }

    /// <summary>
    /// The worker thread of a video source: takes a frame from grab every interval milliseconds
    /// and hands it to deliver, until it is signalled to stop or a grab fails.
    /// </summary>
    internal sealed class FrameLoop
    {
        private readonly Func<Bitmap> grab;
        private readonly Action<Bitmap> deliver;
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);
        private Thread thread;
        internal Func<int> Interval;
        private int framesReceived;

        internal FrameLoop(Func<Bitmap> grab, Action<Bitmap> deliver)
        {
            this.grab = grab;
            this.deliver = deliver;
        }

        internal bool IsRunning
        {
            get { return thread != null && thread.IsAlive; }
        }

        /// <summary>The frames received since the last read; the count starts again from zero.</summary>
        internal int FramesReceived
        {
            get { return Interlocked.Exchange(ref framesReceived, 0); }
        }

        internal void Start()
        {
            if (IsRunning)
            {
                return;
            }
            framesReceived = 0;
            stopEvent.Reset();
            thread = new Thread(Run) { IsBackground = true };
            thread.Start();
        }

        internal void SignalToStop()
        {
            stopEvent.Set();
        }

        internal void WaitForStop()
        {
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
            thread = null;
        }

        private void Run()
        {
            while (!stopEvent.WaitOne(0))
            {
                DateTime start = DateTime.Now;
                try
                {
                    using (Bitmap frame = grab())
                    {
                        Interlocked.Increment(ref framesReceived);
                        deliver(frame);
                    }
                }
                catch (Exception)
                {
                    return;
                }
                int wait = Interval() - (int)(DateTime.Now - start).TotalMilliseconds;
                if (wait > 0)
                {
                    stopEvent.WaitOne(wait);
                }
            }
        }
    }

    /// <summary>
    /// Grabs the given region of the screen, by default every 100 ms.
    /// </summary>
    public class ScreenCaptureStream : IVideoSource
    {
        private readonly Rectangle region;
        private readonly FrameLoop loop;

        public ScreenCaptureStream(Rectangle region)
        {
            this.region = region;
            loop = new FrameLoop(Grab, frame =>
            {
                NewFrameEventHandler handler = NewFrame;
                if (handler != null)
                {
                    handler(this, new NewFrameEventArgs(frame));
                }
            });
            loop.Interval = () => 100;
        }

        public event NewFrameEventHandler NewFrame;

        public int FramesReceived
        {
            get { return loop.FramesReceived; }
        }

        public bool IsRunning
        {
            get { return loop.IsRunning; }
        }

        public void Start()
        {
            loop.Start();
        }

        public void SignalToStop()
        {
            loop.SignalToStop();
        }

        public void WaitForStop()
        {
            loop.WaitForStop();
        }

        public void Stop()
        {
            SignalToStop();
            WaitForStop();
        }

        private Bitmap Grab()
        {
            Bitmap frame = new Bitmap(region.Width, region.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(frame))
            {
                graphics.CopyFromScreen(region.Location, Point.Empty, region.Size);
            }
            return frame;
        }
    }
}

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11D0-BD3B-00A0C911CE86");
        public static readonly Guid AudioInputDevice = new Guid("33D9A762-90C8-11D0-BD43-00A0C911CE86");
    }

    public class FilterInfo
    {
        internal FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        public string Name { get; private set; }
        public string MonikerString { get; private set; }
    }

    /// <summary>
    /// The devices of one category: the stand-in camera or the stand-in microphone.
    /// </summary>
    public class FilterInfoCollection : ReadOnlyCollection<FilterInfo>
    {
        public FilterInfoCollection(Guid category) : base(StandInDevices.Of(category))
        {
        }
    }

    /// <summary>
    /// The stand-in devices, also listed by the DirectX.Capture and DirectShowLib stand-ins.
    /// </summary>
    internal static class StandInDevices
    {
        internal const string Camera = "@device:stand-in:camera";
        internal const string Microphone = "@device:stand-in:microphone";
        internal const string VideoCompressor = "@device:stand-in:mjpeg";
        internal const string AudioCompressor = "@device:stand-in:pcm";
        internal static readonly Guid VideoCompressorCategory = new Guid("33D9A760-90C8-11D0-BD43-00A0C911CE86");
        internal static readonly Guid AudioCompressorCategory = new Guid("33D9A761-90C8-11D0-BD43-00A0C911CE86");

        private static readonly FilterInfo[] all =
        {
            new FilterInfo("Stand-in Camera", Camera),
            new FilterInfo("Stand-in Microphone", Microphone),
            new FilterInfo("Motion JPEG", VideoCompressor),
            new FilterInfo("PCM", AudioCompressor)
        };

        internal static IList<FilterInfo> Of(Guid category)
        {
            Guid[] categories = { FilterCategory.VideoInputDevice, FilterCategory.AudioInputDevice, VideoCompressorCategory, AudioCompressorCategory };
            List<FilterInfo> list = new List<FilterInfo>();
            for (int i = 0; i < categories.Length; i++)
            {
                if (categories[i] == category)
                {
                    list.Add(all[i]);
                }
            }
            return list;
        }

        internal static string NameOf(string monikerString)
        {
            foreach (FilterInfo info in all)
            {
                if (info.MonikerString == monikerString)
                {
                    return info.Name;
                }
            }
            throw new ArgumentException("No device has the moniker " + monikerString + ".");
        }
    }

    public class VideoCapabilities
    {
        internal VideoCapabilities(int width, int height, int frameRate)
        {
            FrameSize = new Size(width, height);
            MaximumFrameRate = frameRate;
        }

        public Size FrameSize { get; private set; }
        public int MaximumFrameRate { get; private set; }
    }

    /// <summary>
    /// A camera by its moniker. Only the stand-in camera has capabilities; it draws a moving bar
    /// and the frame number on a gradient at the chosen resolution and frame rate.
    /// </summary>
    public class VideoCaptureDevice : IVideoSource
    {
        private readonly FrameLoop loop;
        private int framesDrawn;

        public VideoCaptureDevice()
        {
            loop = new FrameLoop(Draw, frame =>
            {
                NewFrameEventHandler handler = NewFrame;
                if (handler != null)
                {
                    handler(this, new NewFrameEventArgs(frame));
                }
            });
            loop.Interval = () => 1000 / Resolution.MaximumFrameRate;
        }

        public VideoCaptureDevice(string deviceMoniker) : this()
        {
            Source = deviceMoniker;
        }

        public event NewFrameEventHandler NewFrame;

        public string Source { get; set; }

        public VideoCapabilities VideoResolution { get; set; }

        public VideoCapabilities[] VideoCapabilities
        {
            get
            {
                if (Source != StandInDevices.Camera)
                {
                    return new VideoCapabilities[0];
                }
                return new VideoCapabilities[]
                {
                    new VideoCapabilities(640, 480, 30),
                    new VideoCapabilities(320, 240, 30),
                    new VideoCapabilities(1280, 720, 15)
                };
            }
        }

        public int FramesReceived
        {
            get { return loop.FramesReceived; }
        }

        public bool IsRunning
        {
            get { return loop.IsRunning; }
        }

        private VideoCapabilities Resolution
        {
            get { return VideoResolution ?? VideoCapabilities[0]; }
        }

        public void Start()
        {
            // Like a missing device, an unknown moniker fails here, on the caller's thread.
            VideoCapabilities resolution = Resolution;
            loop.Start();
        }

        public void SignalToStop()
        {
            loop.SignalToStop();
        }

        public void WaitForStop()
        {
            loop.WaitForStop();
        }

        public void Stop()
        {
            SignalToStop();
            WaitForStop();
        }

        private Bitmap Draw()
        {
            Size size = Resolution.FrameSize;
            int n = framesDrawn++;
            Bitmap frame = new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            using (Graphics graphics = Graphics.FromImage(frame))
            using (Brush background = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(Point.Empty, size), Color.SteelBlue, Color.DarkOrange, 45f))
            {
                graphics.FillRectangle(background, 0, 0, size.Width, size.Height);
                graphics.FillRectangle(Brushes.White, n * 8 % size.Width, 0, size.Width / 16 + 1, size.Height);
                graphics.DrawString(n.ToString(), SystemFonts.DefaultFont, Brushes.Black, 4, 4);
            }
            return frame;
        }
    }
}

namespace AForge.Controls
{
    using AForge.Video;

    /// <summary>
    /// Runs a video source, raises NewFrame with a copy of each frame that handlers may replace,
    /// and paints the last frame scaled to the control.
    /// </summary>
    public class VideoSourcePlayer : Control
    {
        public delegate void NewFrameHandler(object sender, ref Bitmap image);

        private readonly object frameLock = new object();
        private IVideoSource videoSource;
        private Bitmap currentFrame;

        public VideoSourcePlayer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Black;
        }

        public event NewFrameHandler NewFrame;

        public IVideoSource VideoSource
        {
            get { return videoSource; }
            set
            {
                if (videoSource != null)
                {
                    videoSource.NewFrame -= videoSource_NewFrame;
                }
                videoSource = value;
                if (videoSource != null)
                {
                    videoSource.NewFrame += videoSource_NewFrame;
                }
                lock (frameLock)
                {
                    if (currentFrame != null)
                    {
                        currentFrame.Dispose();
                        currentFrame = null;
                    }
                }
                Invalidate();
            }
        }

        public bool IsRunning
        {
            get { return videoSource != null && videoSource.IsRunning; }
        }

        public void Start()
        {
            if (videoSource != null)
            {
                videoSource.Start();
            }
        }

        public void Stop()
        {
            if (videoSource != null)
            {
                videoSource.Stop();
            }
        }

        public void SignalToStop()
        {
            if (videoSource != null)
            {
                videoSource.SignalToStop();
            }
        }

        public void WaitForStop()
        {
            if (videoSource != null)
            {
                videoSource.WaitForStop();
            }
        }

        public Bitmap GetCurrentVideoFrame()
        {
            lock (frameLock)
            {
                return currentFrame == null ? null : (Bitmap)currentFrame.Clone();
            }
        }

        private void videoSource_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            Bitmap frame = (Bitmap)eventArgs.Frame.Clone();
            NewFrameHandler handler = NewFrame;
            if (handler != null)
            {
                handler(this, ref frame);
            }
            lock (frameLock)
            {
                if (currentFrame != null)
                {
                    currentFrame.Dispose();
                }
                currentFrame = frame;
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            lock (frameLock)
            {
                if (currentFrame != null)
                {
                    e.Graphics.DrawImage(currentFrame, ClientRectangle);
                }
                else
                {
                    e.Graphics.Clear(BackColor);
                }
            }
            base.OnPaint(e);
        }
    }
}

namespace AForge.Imaging.Filters
{
    // The program only creates these filters and keeps them; the trial leaves them unapplied.

    public class Sepia
    {
    }

    public class Grayscale
    {
        public Grayscale(double cr, double cg, double cb)
        {
        }
    }

    public class Mirror
    {
        public Mirror(bool mirrorX, bool mirrorY)
        {
        }
    }

    public class Crop
    {
        public Crop(Rectangle rect)
        {
        }
    }
}
