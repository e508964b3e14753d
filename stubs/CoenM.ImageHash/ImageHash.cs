// Stand-in for the CoenM.ImageHash library, which no package registry here serves.
// It holds only what main_loop_class calls: the average, perceptual and difference hashes,
// Hash(algorithm, Stream) and Similarity(ulong, ulong). Images are decoded, scaled and turned
// to grey with System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

namespace CoenM.ImageHash
{
    /// <summary>
    /// A hash algorithm: turns an image into 64 bits.
    /// </summary>
    public interface IImageHash
    {
        ulong Hash(Image image);
    }

    public static class ImageHashExtensions
    {
        /// <summary>
        /// Decodes the image read from stream and hashes it. A stream that holds no image throws.
        /// </summary>
        public static ulong Hash(this IImageHash hashImplementation, Stream stream)
        {
            using (Image image = Image.FromStream(stream))
            {
                return hashImplementation.Hash(image);
            }
        }

        /// <summary>
        /// Brightness from 0 to 255 of each pixel of image scaled to width x height, as [y, x].
        /// </summary>
        internal static double[,] Grey(Image image, int width, int height)
        {
            var grey = new double[height, width];
            using (var small = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(small))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, 0, 0, width, height);
                }
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Color c = small.GetPixel(x, y);
                        grey[y, x] = 0.299 * c.R + 0.587 * c.G + 0.114 * c.B;
                    }
                }
            }
            return grey;
        }

        /// <summary>
        /// Packs 64 tests into a hash, the first test in the highest bit.
        /// </summary>
        internal static ulong Bits(Func<int, bool> bit)
        {
            ulong hash = 0;
            for (int i = 0; i < 64; i++)
            {
                hash = (hash << 1) | (bit(i) ? 1UL : 0UL);
            }
            return hash;
        }
    }

    public static class CompareHash
    {
        /// <summary>
        /// The share of equal bits of the two hashes as a percentage: 100 for equal hashes, 87.5
        /// when 8 bits differ.
        /// </summary>
        public static double Similarity(ulong hash1, ulong hash2)
        {
            int differing = 0;
            for (ulong diff = hash1 ^ hash2; diff != 0; diff >>= 1)
            {
                differing += (int)(diff & 1);
            }
            return (64 - differing) * 100.0 / 64;
        }
    }
}

namespace CoenM.ImageHash.HashAlgorithms
{
    /// <summary>
    /// 8x8 grey pixels; a bit is set where the pixel is at or above their mean.
    /// </summary>
    public class AverageHash : IImageHash
    {
        public ulong Hash(Image image)
        {
            double[,] grey = ImageHashExtensions.Grey(image, 8, 8);
            double mean = 0;
            foreach (double p in grey)
            {
                mean += p / 64;
            }
            return ImageHashExtensions.Bits(i => grey[i / 8, i % 8] >= mean);
        }
    }

    /// <summary>
    /// 9x8 grey pixels; a bit is set where a pixel is brighter than its right neighbour.
    /// </summary>
    public class DifferenceHash : IImageHash
    {
        public ulong Hash(Image image)
        {
            double[,] grey = ImageHashExtensions.Grey(image, 9, 8);
            return ImageHashExtensions.Bits(i => grey[i / 8, i % 8] > grey[i / 8, i % 8 + 1]);
        }
    }

    /// <summary>
    /// 32x32 grey pixels through a 2-D discrete cosine transform; a bit is set where one of the
    /// top-left 8x8 coefficients is above their median.
    /// </summary>
    public class PerceptualHash : IImageHash
    {
        public ulong Hash(Image image)
        {
            const int n = 32;
            double[,] grey = ImageHashExtensions.Grey(image, n, n);
            var cos = new double[8, n];
            for (int u = 0; u < 8; u++)
            {
                for (int x = 0; x < n; x++)
                {
                    cos[u, x] = Math.Cos((2 * x + 1) * u * Math.PI / (2 * n)) * (u == 0 ? Math.Sqrt(0.5) : 1);
                }
            }
            var coefficients = new double[64];
            for (int v = 0; v < 8; v++)
            {
                for (int u = 0; u < 8; u++)
                {
                    double sum = 0;
                    for (int y = 0; y < n; y++)
                    {
                        for (int x = 0; x < n; x++)
                        {
                            sum += grey[y, x] * cos[u, x] * cos[v, y];
                        }
                    }
                    coefficients[v * 8 + u] = sum;
                }
            }
            var sorted = (double[])coefficients.Clone();
            Array.Sort(sorted);
            double median = (sorted[31] + sorted[32]) / 2;
            return ImageHashExtensions.Bits(i => coefficients[i] > median);
        }
    }
}
