// Stand-in for Accord.Video.FFMPEG.VideoFileReader (not served on NuGet): the members
// EvdaNia.ExportLog calls. Frames come from the ffmpeg / ffprobe programs (Debian package
// "ffmpeg", found on PATH), decoded to raw 24-bit BGR and read one frame per call. The decoder
// ends when its last frame is read or when this program exits.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Accord.Video.FFMPEG
{
    public class VideoFileReader
    {
        private Process decoder;
        private int width, height;

        public long FrameCount { get; private set; }

        /// <summary>Opens a file path or URL that ffmpeg can read.</summary>
        public void Open(string fileName)
        {
            if (decoder != null && !decoder.HasExited)
                decoder.Kill();
            string[] info = Run("ffprobe", "-v error -select_streams v:0 -count_frames -show_entries stream=width,height,nb_read_frames -of csv=p=0 \"" + fileName + "\"").Trim().Split(',');
            if (info.Length < 3)
                throw new IOException("Cannot read a video stream from " + fileName);
            width = int.Parse(info[0]);
            height = int.Parse(info[1]);
            FrameCount = long.Parse(info[2]);
            decoder = Start("ffmpeg", "-v error -i \"" + fileName + "\" -f rawvideo -pix_fmt bgr24 -");
        }

        /// <summary>The next frame, or null after the last one.</summary>
        public Bitmap ReadVideoFrame()
        {
            int rowBytes = width * 3;
            byte[] frame = new byte[rowBytes * height];
            Stream stream = decoder.StandardOutput.BaseStream;
            for (int read = 0, n; read < frame.Length; read += n)
                if ((n = stream.Read(frame, read, frame.Length - read)) == 0)
                    return null;
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            for (int y = 0; y < height; y++)
                Marshal.Copy(frame, y * rowBytes, data.Scan0 + y * data.Stride, rowBytes);
            bitmap.UnlockBits(data);
            return bitmap;
        }

        private static Process Start(string program, string arguments)
        {
            return Process.Start(new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardOutput = true, CreateNoWindow = true });
        }

        private static string Run(string program, string arguments)
        {
            using (Process p = Start(program, arguments))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
