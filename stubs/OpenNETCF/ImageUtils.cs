// Stand-in for OpenNETCF.Drawing.RotationAngle, OpenNETCF.Drawing.Imaging.ImageUtils (Rotate, GetInstalledEncoders)
// and OpenNETCF.Drawing.Imaging.ImageCodecInfo (FormatDescription), on System.Drawing: a bitmap turned by a quarter,
// half or three-quarter turn clockwise into a new bitmap, and the image encoders System.Drawing has installed.
using System.Drawing;
using System.Linq;

namespace OpenNETCF.Drawing
{
    public enum RotationAngle
    {
        Zero = 0,
        Clockwise90 = 90,
        Clockwise180 = 180,
        Clockwise270 = 270
    }
}

namespace OpenNETCF.Drawing.Imaging
{
    public class ImageCodecInfo
    {
        /// <summary>The format the codec handles, e.g. "JPEG", "BMP".</summary>
        public string FormatDescription { get; set; }
    }

    public static class ImageUtils
    {
        /// <summary>A new bitmap holding bitmap turned clockwise by angle.</summary>
        public static Bitmap Rotate(Bitmap bitmap, OpenNETCF.Drawing.RotationAngle angle)
        {
            Bitmap rotated = new Bitmap(bitmap);
            switch (angle)
            {
                case OpenNETCF.Drawing.RotationAngle.Clockwise90:
                    rotated.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case OpenNETCF.Drawing.RotationAngle.Clockwise180:
                    rotated.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case OpenNETCF.Drawing.RotationAngle.Clockwise270:
                    rotated.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
            return rotated;
        }

        /// <summary>The image encoders installed.</summary>
        public static ImageCodecInfo[] GetInstalledEncoders()
        {
            return System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders()
                .Select(codec => new ImageCodecInfo { FormatDescription = codec.FormatDescription })
                .ToArray();
        }
    }
}
