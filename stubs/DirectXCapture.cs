// Stand-in for the DirectX.Capture library: a capture graph over the DirectShow stand-in's devices
// (AForge.cs). It runs the stand-in camera while previewing or capturing, paints its frames into the
// preview window, and captures to an AVI file (SharpAvi stand-in) with the frames as Motion JPEG
// and the stand-in microphone's silence as 16-bit PCM.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AForge.Video;
using AForge.Video.DirectShow;
using SharpAviAudio.Codecs;
using SharpAviAudio.Output;

namespace DirectX.Capture
{
    public class Filter
    {
        public Filter(string monikerString)
        {
            Name = StandInDevices.NameOf(monikerString);
            MonikerString = monikerString;
        }

        public string Name { get; private set; }
        public string MonikerString { get; private set; }
    }

    public class FilterCollection : ReadOnlyCollection<Filter>
    {
        internal FilterCollection(Guid category) : base(new FilterInfoCollection(category).Select(info => new Filter(info.MonikerString)).ToList())
        {
        }
    }

    public class Filters
    {
        public FilterCollection VideoCompressors = new FilterCollection(StandInDevices.VideoCompressorCategory);
        public FilterCollection AudioCompressors = new FilterCollection(StandInDevices.AudioCompressorCategory);
    }

    public class Capture : IDisposable
    {
        private readonly object fileLock = new object();
        private readonly VideoCaptureDevice camera;
        private readonly Filter audioDevice;
        private Control previewWindow;
        private AviWriter writer;
        private IAviVideoStream videoStream;
        private IAviAudioStream audioStream;
        private long framesWritten;
        private long samplesWritten;

        public Capture(Filter videoDevice, Filter audioDevice)
        {
            camera = new VideoCaptureDevice(videoDevice.MonikerString);
            if (camera.VideoCapabilities.Length == 0)
            {
                throw new ArgumentException(videoDevice.Name + " is no video input device.");
            }
            camera.NewFrame += camera_NewFrame;
            this.audioDevice = audioDevice;
            FrameSize = camera.VideoCapabilities[0].FrameSize;
            FrameRate = camera.VideoCapabilities[0].MaximumFrameRate;
            AudioSamplingRate = 44100;
            AudioSampleSize = 16;
        }

        /// <summary>
        /// The camera's resolution; a size the camera does not offer throws.
        /// </summary>
        public Size FrameSize
        {
            get { return camera.VideoResolution.FrameSize; }
            set
            {
                VideoCapabilities resolution = camera.VideoCapabilities.FirstOrDefault(c => c.FrameSize == value);
                if (resolution == null)
                {
                    throw new ArgumentException("The camera has no " + value.Width + "x" + value.Height + " mode.");
                }
                camera.VideoResolution = resolution;
            }
        }

        public double FrameRate { get; set; }
        public int AudioSamplingRate { get; set; }
        public short AudioSampleSize { get; set; }
        public Filter VideoCompressor { get; set; }
        public Filter AudioCompressor { get; set; }
        public string Filename { get; set; }

        public Control PreviewWindow
        {
            get { return previewWindow; }
            set
            {
                previewWindow = value;
                RenderGraph();
            }
        }

        public void Start()
        {
            lock (fileLock)
            {
                if (writer != null)
                {
                    return;
                }
                writer = new AviWriter(Filename) { FramesPerSecond = (decimal)FrameRate };
                videoStream = writer.AddVideoStream(FrameSize.Width, FrameSize.Height, SharpAviAudio.BitsPerPixel.Bpp24);
                videoStream.Codec = new MotionJpegVideoEncoderWpf(FrameSize.Width, FrameSize.Height, 70).Codec;
                audioStream = audioDevice == null ? null : writer.AddAudioStream(1, AudioSamplingRate, AudioSampleSize);
                framesWritten = 0;
                samplesWritten = 0;
            }
            RenderGraph();
        }

        public void Stop()
        {
            lock (fileLock)
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
            RenderGraph();
        }

        public void Dispose()
        {
            previewWindow = null;
            Stop();
        }

        /// <summary>
        /// Runs the camera while there is a preview window or a file to capture to.
        /// </summary>
        private void RenderGraph()
        {
            bool needed = previewWindow != null || writer != null;
            if (needed && !camera.IsRunning)
            {
                camera.Start();
            }
            else if (!needed && camera.IsRunning)
            {
                camera.Stop();
            }
        }

        private void camera_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            lock (fileLock)
            {
                if (writer != null)
                {
                    using (MemoryStream jpeg = new MemoryStream())
                    {
                        eventArgs.Frame.Save(jpeg, ImageFormat.Jpeg);
                        videoStream.WriteFrame(true, jpeg.GetBuffer(), 0, (int)jpeg.Length);
                    }
                    framesWritten++;
                    if (audioStream != null)
                    {
                        // Silence up to the time of the frames written so far.
                        long due = (long)(framesWritten * AudioSamplingRate / FrameRate);
                        byte[] silence = new byte[(due - samplesWritten) * AudioSampleSize / 8];
                        audioStream.WriteBlock(silence, 0, silence.Length);
                        samplesWritten = due;
                    }
                }
            }
            Control window = previewWindow;
            if (window != null && window.IsHandleCreated)
            {
                Bitmap frame = (Bitmap)eventArgs.Frame.Clone();
                window.BeginInvoke((MethodInvoker)delegate
                {
                    using (Graphics graphics = window.CreateGraphics())
                    {
                        graphics.DrawImage(frame, window.ClientRectangle);
                    }
                    frame.Dispose();
                });
            }
        }
    }
}
