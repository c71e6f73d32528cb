// Stand-in for the SharpAviAudio library (namespaces SharpAviAudio, SharpAviAudio.Output,
// SharpAviAudio.Codecs): an AVI writer with a video and an audio stream, built on the RIFF AVI
// writing of the SharpAvi stand-in (SharpAvi.cs).
using System.IO;
using SharpAvi;
using SharpAvi.Output;

namespace SharpAviAudio
{
    public enum BitsPerPixel
    {
        Bpp16 = 16,
        Bpp24 = 24,
        Bpp32 = 32
    }

    /// <summary>
    /// Format tags of WAVEFORMATEX.
    /// </summary>
    public static class AudioFormats
    {
        public const short Pcm = 1;
        public const short IeeeFloat = 3;
    }
}

namespace SharpAviAudio.Codecs
{
    /// <summary>
    /// Motion JPEG encoder settings; the program hands the stream frames it has already encoded
    /// as JPEG, and takes only the codec code from here.
    /// </summary>
    public class MotionJpegVideoEncoderWpf
    {
        public MotionJpegVideoEncoderWpf(int width, int height, int quality)
        {
        }

        public FourCC Codec
        {
            get { return new FourCC("MJPG"); }
        }
    }
}

namespace SharpAviAudio.Output
{
    public class AviWriter
    {
        private readonly AviFile file;

        public AviWriter(string fileName)
        {
            file = new AviFile(fileName);
        }

        public decimal FramesPerSecond
        {
            get { return file.FramesPerSecond; }
            set { file.FramesPerSecond = value; }
        }

        public IAviVideoStream AddVideoStream(int width = 1, int height = 1, BitsPerPixel bitsPerPixel = BitsPerPixel.Bpp32)
        {
            return (IAviVideoStream)file.AddStream(new AviVideoStream(file, width, height, (int)bitsPerPixel));
        }

        public IAviAudioStream AddAudioStream(int channelCount, int samplesPerSecond, int bitsPerSample)
        {
            return (IAviAudioStream)file.AddStream(new AviAudioStream(file, channelCount, samplesPerSecond, bitsPerSample));
        }

        public void Close()
        {
            file.Close();
        }
    }

    public interface IAviVideoStream
    {
        int Width { get; set; }
        int Height { get; set; }
        BitsPerPixel BitsPerPixel { get; set; }
        FourCC Codec { get; set; }
        void WriteFrame(bool isKeyFrame, byte[] frameData, int startIndex, int count);
    }

    public interface IAviAudioStream
    {
        short Format { get; set; }
        int ChannelCount { get; set; }
        int SamplesPerSecond { get; set; }
        int BitsPerSample { get; set; }
        int Granularity { get; set; }
        int BytesPerSecond { get; set; }
        void WriteBlock(byte[] data, int startIndex, int length);
    }

    /// <summary>
    /// Audio stream whose blocks go to the file as written, described by a WAVEFORMATEX.
    /// </summary>
    internal class AviAudioStream : AviStream, IAviAudioStream
    {
        internal AviAudioStream(AviFile file, int channelCount, int samplesPerSecond, int bitsPerSample) : base(file)
        {
            Format = AudioFormats.Pcm;
            ChannelCount = channelCount;
            SamplesPerSecond = samplesPerSecond;
            BitsPerSample = bitsPerSample;
            Granularity = channelCount * bitsPerSample / 8;
            BytesPerSecond = samplesPerSecond * Granularity;
        }

        public short Format { get; set; }
        public int ChannelCount { get; set; }
        public int SamplesPerSecond { get; set; }
        public int BitsPerSample { get; set; }
        public int Granularity { get; set; }
        public int BytesPerSecond { get; set; }

        public void WriteBlock(byte[] data, int startIndex, int length)
        {
            File.WriteChunk(this, true, data, startIndex, length);
        }

        internal override void WriteHeaderList(BinaryWriter w)
        {
            WriteStreamHeader(w, "auds", 0, (uint)Granularity, (uint)BytesPerSecond, (uint)(BytesWritten / Granularity), (uint)Granularity, 0, 0);
            AviFile.WriteFourCC(w, "strf");
            w.Write(18);
            w.Write(Format);
            w.Write((short)ChannelCount);
            w.Write(SamplesPerSecond);
            w.Write(BytesPerSecond);
            w.Write((short)Granularity);
            w.Write((short)BitsPerSample);
            w.Write((short)0);          // no extra format bytes
        }
    }
}
