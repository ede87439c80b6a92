// Stand-in for the AviFile library (not served by any registry; it wraps Windows' avifil32): the
// members the program calls. It writes an AVI file (RIFF 'AVI ', one video stream of uncompressed
// 24-bit frames, with an idx1 index) that players read; the compressed flag also gets uncompressed
// frames, as no codec is chosen here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace AviFile
{
    public class AviManager
    {
        FileStream file;
        VideoStream stream;

        /// <summary>Creates the file (open = false: a new file).</summary>
        public AviManager(string fileName, bool open)
        {
            file = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
        }

        /// <summary>The stream takes its frame size from the first frame, which it writes.</summary>
        public VideoStream AddVideoStream(bool isCompressed, double frameRate, Bitmap firstFrame)
        {
            stream = new VideoStream(file, frameRate, firstFrame);
            return stream;
        }

        public void Close()
        {
            if (file == null)
                return;
            stream?.Finish();
            file.Dispose();
            file = null;
        }
    }

    public class VideoStream
    {
        const int HeaderSize = 224; // RIFF header, hdrl list (avih, strl with strh and strf), movi list header
        const int MoviStart = 220;  // the 'movi' tag, which the index offsets count from
        readonly BinaryWriter writer;
        readonly int width, height, rowSize, frameSize;
        readonly List<int> offsets = new List<int>();

        internal VideoStream(Stream file, double frameRate, Bitmap firstFrame)
        {
            width = firstFrame.Width;
            height = firstFrame.Height;
            rowSize = (width * 3 + 3) / 4 * 4;
            frameSize = rowSize * height;
            writer = new BinaryWriter(file, Encoding.ASCII, true);
            int rate = (int)Math.Round(frameRate * 1000);

            Tag("RIFF"); writer.Write(0); Tag("AVI ");
            Tag("LIST"); writer.Write(HeaderSize - 32); Tag("hdrl");
            Tag("avih"); writer.Write(56);
            writer.Write((int)Math.Round(1000000.0 / frameRate)); // microseconds a frame
            writer.Write((int)Math.Round(frameSize * frameRate));  // bytes a second
            writer.Write(0);
            writer.Write(0x10);                                     // has an index
            writer.Write(0);                                        // frames, set on Finish
            writer.Write(0);
            writer.Write(1);                                        // streams
            writer.Write(frameSize);
            writer.Write(width);
            writer.Write(height);
            writer.Write(new byte[16]);
            Tag("LIST"); writer.Write(116); Tag("strl");
            Tag("strh"); writer.Write(56);
            Tag("vids"); Tag("DIB ");
            writer.Write(0);
            writer.Write(0);                                        // priority, language
            writer.Write(0);
            writer.Write(1000);                                     // rate / scale = frames a second
            writer.Write(rate);
            writer.Write(0);
            writer.Write(0);                                        // length, set on Finish
            writer.Write(frameSize);
            writer.Write(-1);                                       // quality
            writer.Write(0);
            writer.Write((short)0); writer.Write((short)0); writer.Write((short)width); writer.Write((short)height);
            Tag("strf"); writer.Write(40);                          // BITMAPINFOHEADER
            writer.Write(40);
            writer.Write(width);
            writer.Write(height);                                   // rows bottom-up
            writer.Write((short)1);
            writer.Write((short)24);
            writer.Write(0);                                        // BI_RGB
            writer.Write(frameSize);
            writer.Write(new byte[16]);
            Tag("LIST"); writer.Write(0); Tag("movi");
            AddFrame(firstFrame);
        }

        void Tag(string fourcc) => writer.Write(Encoding.ASCII.GetBytes(fourcc));

        /// <summary>Appends a frame; one of another size is scaled to the stream's size.</summary>
        public void AddFrame(Bitmap frame)
        {
            Bitmap bitmap = frame.Width == width && frame.Height == height ? frame : new Bitmap(frame, width, height);
            var data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            var row = new byte[rowSize];
            offsets.Add((int)writer.BaseStream.Position - MoviStart);
            Tag("00db");
            writer.Write(frameSize);
            for (int y = height - 1; y >= 0; y--)
            {
                Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, width * 3);
                writer.Write(row);
            }
            bitmap.UnlockBits(data);
            if (bitmap != frame)
                bitmap.Dispose();
        }

        /// <summary>Writes the index and the sizes and counts left open in the headers.</summary>
        internal void Finish()
        {
            int indexStart = (int)writer.BaseStream.Position;
            Tag("idx1");
            writer.Write(16 * offsets.Count);
            foreach (int offset in offsets)
            {
                Tag("00db");
                writer.Write(0x10); // key frame
                writer.Write(offset);
                writer.Write(frameSize);
            }
            int end = (int)writer.BaseStream.Position;
            Patch(4, end - 8);
            Patch(HeaderSize - 8, indexStart - MoviStart);
            Patch(48, offsets.Count);
            Patch(140, offsets.Count);
            writer.Flush();
        }

        void Patch(int position, int value)
        {
            writer.BaseStream.Position = position;
            writer.Write(value);
        }
    }
}
