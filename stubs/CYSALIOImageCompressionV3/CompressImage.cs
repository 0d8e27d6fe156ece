// Stand-in for the CYSALIOImageCompressionV3 image library (not in this repository, not served on
// NuGet): only the members the callers use, done with System.Drawing.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace CYSALIOImageCompressionV3
{
    public static class CompressImage
    {
        /// <summary>
        /// The image drawn at width x height and passed through JPEG at the given quality (0-100).
        /// </summary>
        public static Bitmap ResizeBitmap(Bitmap bitmap, int width, int height, int quality)
        {
            using (Bitmap resized = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(resized))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(bitmap, 0, 0, width, height);
                }
                ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                using (EncoderParameters parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                    MemoryStream stream = new MemoryStream();
                    resized.Save(stream, jpeg, parameters);
                    return new Bitmap(stream);
                }
            }
        }

        /// <summary>
        /// The image saved in the given format.
        /// </summary>
        public static byte[] ConvertImageToByteArray(Image image, ImageFormat format)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, format);
                return stream.ToArray();
            }
        }

        public static Bitmap ConvertToGrayscale(Bitmap bitmap)
        {
            return Draw(bitmap, null);
        }

        public static Bitmap ConvertToBlackAndWhite(Bitmap bitmap)
        {
            return Draw(bitmap, 0.5f);
        }

        static Bitmap Draw(Bitmap bitmap, float? threshold)
        {
            ColorMatrix gray = new ColorMatrix(new float[][]
            {
                new float[] { 0.299f, 0.299f, 0.299f, 0, 0 },
                new float[] { 0.587f, 0.587f, 0.587f, 0, 0 },
                new float[] { 0.114f, 0.114f, 0.114f, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 }
            });
            Bitmap result = new Bitmap(bitmap.Width, bitmap.Height);
            using (Graphics g = Graphics.FromImage(result))
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(gray);
                if (threshold.HasValue)
                {
                    attributes.SetThreshold(threshold.Value);
                }
                g.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, attributes);
            }
            return result;
        }
    }
}
