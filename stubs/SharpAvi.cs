// Stand-in for the SharpAvi library (namespaces SharpAvi, SharpAvi.Output, SharpAvi.Codecs):
// writes a RIFF AVI file (hdrl/avih/strl/strh/strf, movi, idx1) with the members the program calls.
// The AVI file writing shared with the SharpAviAudio stand-in (SharpAviAudio.cs) lives here too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SharpAvi
{
    public enum BitsPerPixel
    {
        Bpp16 = 16,
        Bpp24 = 24,
        Bpp32 = 32
    }

    /// <summary>
    /// Four-character code of a codec, as stored in the AVI headers.
    /// </summary>
    public struct FourCC
    {
        internal readonly uint Value;

        public FourCC(string code)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(code.PadRight(4));
            Value = BitConverter.ToUInt32(bytes, 0);
        }

        public override string ToString()
        {
            return Encoding.ASCII.GetString(BitConverter.GetBytes(Value));
        }
    }
}

namespace SharpAvi.Codecs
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

namespace SharpAvi.Output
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

    /// <summary>
    /// Declared by the program as a field type only.
    /// </summary>
    public class EncodingVideoStreamWrapper
    {
    }

    /// <summary>
    /// One stream of an AviFile: its chunk id, its strl header list and what was written to it.
    /// </summary>
    internal abstract class AviStream
    {
        protected readonly AviFile File;
        internal string ChunkId;
        internal int ChunksWritten;
        internal long BytesWritten;
        internal int MaxChunkSize;

        protected AviStream(AviFile file)
        {
            File = file;
        }

        internal abstract void WriteHeaderList(BinaryWriter w);

        protected void WriteStreamHeader(BinaryWriter w, string type, uint handler, uint scale, uint rate, uint length, uint sampleSize, int width, int height)
        {
            AviFile.WriteFourCC(w, "strh");
            w.Write(56);
            AviFile.WriteFourCC(w, type);
            w.Write(handler);
            w.Write(0);                 // flags
            w.Write((short)0);          // priority
            w.Write((short)0);          // language
            w.Write(0);                 // initial frames
            w.Write(scale);
            w.Write(rate);
            w.Write(0);                 // start
            w.Write(length);
            w.Write(MaxChunkSize);      // suggested buffer size
            w.Write(-1);                // quality
            w.Write(sampleSize);
            w.Write((short)0);
            w.Write((short)0);
            w.Write((short)width);
            w.Write((short)height);
        }
    }

    /// <summary>
    /// Video stream writing each frame as one chunk. Implements the video stream interfaces of
    /// both SharpAvi.Output and SharpAviAudio.Output.
    /// </summary>
    internal class AviVideoStream : AviStream, IAviVideoStream, SharpAviAudio.Output.IAviVideoStream
    {
        internal int Bits;

        internal AviVideoStream(AviFile file, int width, int height, int bitsPerPixel) : base(file)
        {
            Width = width;
            Height = height;
            Bits = bitsPerPixel;
        }

        public int Width { get; set; }
        public int Height { get; set; }
        public FourCC Codec { get; set; }

        BitsPerPixel IAviVideoStream.BitsPerPixel
        {
            get { return (BitsPerPixel)Bits; }
            set { Bits = (int)value; }
        }

        SharpAviAudio.BitsPerPixel SharpAviAudio.Output.IAviVideoStream.BitsPerPixel
        {
            get { return (SharpAviAudio.BitsPerPixel)Bits; }
            set { Bits = (int)value; }
        }

        public void WriteFrame(bool isKeyFrame, byte[] frameData, int startIndex, int count)
        {
            File.WriteChunk(this, isKeyFrame, frameData, startIndex, count);
        }

        internal override void WriteHeaderList(BinaryWriter w)
        {
            // Frame rate as rate/scale, e.g. 29.970 fps gives 29970/1000.
            uint rate = (uint)decimal.Round(File.FramesPerSecond * 1000);
            uint scale = 1000;
            while (rate % 10 == 0 && scale % 10 == 0 && rate > 0)
            {
                rate /= 10;
                scale /= 10;
            }
            WriteStreamHeader(w, "vids", Codec.Value, scale, rate, (uint)ChunksWritten, 0, Width, Height);
            AviFile.WriteFourCC(w, "strf");
            w.Write(40);
            w.Write(40);                // BITMAPINFOHEADER size
            w.Write(Width);
            w.Write(Height);
            w.Write((short)1);          // planes
            w.Write((short)Bits);
            w.Write(Codec.Value);       // compression, 0 for uncompressed RGB
            w.Write(Width * Height * Bits / 8);
            w.Write(0);
            w.Write(0);
            w.Write(0);
            w.Write(0);
        }
    }

    /// <summary>
    /// The RIFF AVI file. Chunks go to the movi list as they are written, after room kept for the
    /// header list; Close writes the idx1 index and then the headers with the final counts.
    /// </summary>
    internal class AviFile
    {
        private const int MoviListOffset = 2048;
        private readonly FileStream stream;
        private readonly BinaryWriter writer;
        private readonly List<AviStream> streams = new List<AviStream>();
        private readonly MemoryStream index = new MemoryStream();
        private readonly BinaryWriter indexWriter;
        private bool closed;

        internal decimal FramesPerSecond = 1;

        internal AviFile(string fileName)
        {
            stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read);
            writer = new BinaryWriter(stream);
            indexWriter = new BinaryWriter(index);
            stream.Position = MoviListOffset;
            WriteFourCC(writer, "LIST");
            writer.Write(0);
            WriteFourCC(writer, "movi");
        }

        internal static void WriteFourCC(BinaryWriter w, string code)
        {
            w.Write(Encoding.ASCII.GetBytes(code));
        }

        internal AviStream AddStream(AviStream s)
        {
            lock (this)
            {
                s.ChunkId = streams.Count.ToString("00") + (s is AviVideoStream ? "dc" : "wb");
                streams.Add(s);
                return s;
            }
        }

        internal void WriteChunk(AviStream s, bool isKeyFrame, byte[] data, int startIndex, int count)
        {
            lock (this)
            {
                if (closed)
                {
                    throw new InvalidOperationException("The AVI file is already closed.");
                }
                // idx1 offsets count from the "movi" code of the movi list.
                indexWriter.Write(Encoding.ASCII.GetBytes(s.ChunkId));
                indexWriter.Write(isKeyFrame ? 0x10 : 0);
                indexWriter.Write((uint)(stream.Position - (MoviListOffset + 8)));
                indexWriter.Write(count);
                WriteFourCC(writer, s.ChunkId);
                writer.Write(count);
                writer.Write(data, startIndex, count);
                if (count % 2 == 1)
                {
                    writer.Write((byte)0);
                }
                s.ChunksWritten++;
                s.BytesWritten += count;
                s.MaxChunkSize = Math.Max(s.MaxChunkSize, count);
            }
        }

        internal void Close()
        {
            lock (this)
            {
                if (closed)
                {
                    return;
                }
                closed = true;
                long moviEnd = stream.Position;
                WriteFourCC(writer, "idx1");
                writer.Write((int)index.Length);
                index.WriteTo(stream);
                long fileEnd = stream.Position;
                stream.Position = MoviListOffset + 4;
                writer.Write((uint)(moviEnd - (MoviListOffset + 8)));

                MemoryStream header = new MemoryStream();
                BinaryWriter h = new BinaryWriter(header);
                AviVideoStream video = streams.Find(x => x is AviVideoStream) as AviVideoStream;
                WriteFourCC(h, "LIST");
                h.Write(0);
                WriteFourCC(h, "hdrl");
                WriteFourCC(h, "avih");
                h.Write(56);
                h.Write(FramesPerSecond > 0 ? (int)decimal.Round(1000000 / FramesPerSecond) : 0);
                h.Write(0);             // max bytes per second
                h.Write(0);             // padding granularity
                h.Write(0x10);          // AVIF_HASINDEX
                h.Write(video != null ? video.ChunksWritten : 0);
                h.Write(0);             // initial frames
                h.Write(streams.Count);
                int buffer = 0;
                streams.ForEach(x => buffer = Math.Max(buffer, x.MaxChunkSize + 8));
                h.Write(buffer);
                h.Write(video != null ? video.Width : 0);
                h.Write(video != null ? video.Height : 0);
                h.Write(new byte[16]);
                foreach (AviStream s in streams)
                {
                    long start = header.Position;
                    WriteFourCC(h, "LIST");
                    h.Write(0);
                    WriteFourCC(h, "strl");
                    s.WriteHeaderList(h);
                    long end = header.Position;
                    header.Position = start + 4;
                    h.Write((int)(end - start - 8));
                    header.Position = end;
                }
                long hdrlEnd = header.Position;
                header.Position = 4;
                h.Write((int)(hdrlEnd - 8));
                header.Position = hdrlEnd;
                // The rest of the room before the movi list is filled with a JUNK chunk.
                int junk = MoviListOffset - 12 - (int)hdrlEnd - 8;
                if (junk < 0)
                {
                    throw new InvalidOperationException("Too many streams for the AVI header.");
                }
                WriteFourCC(h, "JUNK");
                h.Write(junk);
                h.Write(new byte[junk]);

                stream.Position = 0;
                WriteFourCC(writer, "RIFF");
                writer.Write((uint)(fileEnd - 8));
                WriteFourCC(writer, "AVI ");
                header.WriteTo(stream);
                writer.Close();
            }
        }
    }
}
