using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;

namespace ALRITRA.Frameworks.Core.Drawing {
    /// <summary>
    /// Helper class for using bitmaps.
    /// </summary>
    public static class BitmapHelper {
        /// <summary>
        /// Loads a bitmap from a URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns>The bitmap.</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ApplicationException"></exception>
        /// <exception cref="WebException"></exception>
        public static Bitmap Load(Uri url) {
            // The argument is checked before any request is created, so no network call is made
            // for a null URL.
            if (url == null) {
                throw new ArgumentNullException("url");
            }
            // The response and its stream are disposed as soon as Load returns. This works because
            // the stream overload copies every pixel into a new bitmap before returning.
            using (WebResponse response = WebRequest.Create(url).GetResponse()) {
                using (Stream s = response.GetResponseStream()) {
                    return Load(s, url.ToString());
                }
            }
        }

        /// <summary>
        /// Loads a bitmap from a stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="source">The source (for diagnostic purposes).</param>
        /// <returns>The bitmap.</returns>
        /// <exception cref="ApplicationException"></exception>
        public static Bitmap Load(Stream stream, string source) {
            try {
                // Remove the standard Bitmap.FromStream/FromFile locking behavior by copying to a random access resource.
                using (Bitmap fileBitmap = new Bitmap(stream)) {
                    try {
                        return new Bitmap(fileBitmap);
                    } catch (Exception e) {
                        // This exception carries the size and pixel format. The outer catch wraps
                        // it again with the source, so a copy failure reaches the caller as two
                        // nested ApplicationExceptions.
                        throw new ApplicationException(String.Format("Failed to copy bitmap ({0}x{1} {2})", fileBitmap.Width, fileBitmap.Height, fileBitmap.PixelFormat), e);
                    }
                }
            } catch (Exception e) {
                // Any failure, including data that is not a valid image, is reported as
                // ApplicationException naming the source.
                throw new ApplicationException(String.Format("Failed to load bitmap from '{0}'", source), e);
            }
        }

        /// <summary>
        /// Resizes the image into the size specified while maintaining aspect ratio.
        /// </summary>
        /// <param name="src"></param>
        /// <param name="size">The new size</param>
        /// <param name="interpolation">The interpolation used to calculate colors of new pixels.</param>
        /// <returns>The resized bitmap</returns>
        public static Bitmap Resize(Bitmap src, Size size, InterpolationMode interpolation = InterpolationMode.Default) {
            // Create a destination bitmap and image to draw into it
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            // The source is stretched to fill exactly the requested size. Width and height are
            // scaled independently. The caller owns and must dispose the returned bitmap.
            using (Graphics graphics = Graphics.FromImage(bmp)) {
                // Apply interpolation algorithm
                graphics.InterpolationMode = interpolation;

                // Draw the source image into the destination bitmap image at the desired size.
                graphics.DrawImage(src, new Rectangle(0, 0, size.Width, size.Height));
            }
            return bmp;
        }

        /// <summary>
        /// Rotates an image around its center.
        /// </summary>
        /// <param name="src">The bitmap.</param>
        /// <param name="angle">The angle in the range [0, 360).</param>
        /// <returns>The rotated bitmap, of the same size as the original.</returns>
        public static Bitmap Rotate(Bitmap src, double angle) {
            // The output keeps the source size. Corners rotated outside the frame are clipped, and
            // uncovered areas stay transparent.
            Bitmap bmp = new Bitmap(src.Width, src.Height);
            using (Graphics graphics = Graphics.FromImage(bmp)) {
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                float cx = src.Width / 2f;
                float cy = src.Height / 2f;
                // This translate, rotate, translate order pivots about the image centre. For
                // example, a 100x50 image turns about (50, 25).
                graphics.TranslateTransform(cx, cy);
                // RotateTransform turns clockwise on screen because y points down. Negating the
                // angle makes a positive angle turn counter-clockwise.
                graphics.RotateTransform((float)-angle);
                graphics.TranslateTransform(-cx, -cy);

                graphics.DrawImage(src, 0, 0, src.Width, src.Height);
            }
            return bmp;
        }

        /// <summary>
        /// Re-colors a bitmap
        /// </summary>
        /// <param name="src">The bitmap.</param>
        /// <param name="srcColor">The color to change from</param>
        /// <param name="destColor">The color to change to</param>
        /// <returns>The new bitmap.</returns>
        public static Bitmap Recolor(Bitmap src, Color srcColor, Color destColor) {
            // Colors defined in AHSV space.
            HsvColor src2 = new HsvColor(srcColor);
            HsvColor dest2 = new HsvColor(destColor);
            // The deltas are taken in AHSV space. A hue going from 30 to 350 gives +320, which
            // wraps back into [0, 360) when it is added.
            return Recolor(src, dest2.A - src2.A, dest2.H - src2.H, dest2.S - src2.S, dest2.V - src2.V);
        }

        /// <summary>
        /// Offsets colors in a bitmap.
        /// </summary>
        /// <param name="src">The bitmap.</param>
        /// <param name="dA">The amount to add to the alpha channel.</param>
        /// <param name="dH">The amount to add to the hue channel.</param>
        /// <param name="dS">The amount to add to the saturation channel.</param>
        /// <param name="dV">The amount to add to the value channel.</param>
        /// <returns>The new bitmap.</returns>
        public static Bitmap Recolor(Bitmap src, double dA, double dH, double dS, double dV) {
            // Work out bounds.
            if (src == null) {
                throw new ArgumentNullException("src");
            }
            int h = src.Height;
            int w = src.Width;

            // Process the image.
            Bitmap bmp = new Bitmap(w, h);
            for (int y = 0; y < h; y++) {
                for (int x = 0; x < w; x++) {
                    // Each channel is clamped or wrapped per pixel inside HsvColor.Add. GetPixel
                    // and SetPixel make this cost grow with the pixel count.
                    bmp.SetPixel(x, y, HsvColor.Add(src.GetPixel(x, y), dA, dH, dS, dV));
                }
            }
            return bmp;
        }

        /// <summary>
        /// Convolves a bitmap.
        /// </summary>
        /// <param name="src">The bitmap to process.</param>
        /// <param name="kernel">The kernel to convolve.</param>
        /// <returns>The transformed bitmap.</returns>
        public static Bitmap Convolve2d(Bitmap src, double[,] kernel) {
            // Check the args.
            if (src == null) {
                throw new ArgumentNullException("src");
            }
            if (kernel == null) {
                throw new ArgumentNullException("kernel");
            }
            int kW = kernel.GetLength(0);
            int kH = kernel.GetLength(1);
            // An odd size in both dimensions gives the kernel a centre cell. For example, 5x3
            // gives offsets of 2 and 1.
            if (kH % 2 == 0 || kW % 2 == 0) {
                throw new ArgumentException("Must be of odd width and height", "kernel");
            }
            int wOff = (kW - 1) / 2;
            int hOff = (kH - 1) / 2;

            // Storage for pixels with some padding to make out-of-bounds calculations easier.
            const int cNumChannels = 4;
            int srcH = src.Height;
            int srcW = src.Width;
            // The result is larger than the source by the padding. For example, a 100x80 image
            // with a 5x5 kernel comes out as 104x84.
            int intH = srcH + 2 * hOff;
            int intW = srcW + 2 * wOff;
            double[,,] intArr = new double[cNumChannels, intH, intW];      // intermediate
            double[,,] conArr = new double[cNumChannels, intH, intW];      // convoluted image

            // Read pixels in.
            for (int y = 0; y < srcH; y++) {
                for (int x = 0; x < srcW; x++) {
                    Color c = src.GetPixel(x, y);
                    // Channels are scaled to [0, 1]. Padding cells stay 0, which is transparent
                    // black, so edges blend towards transparent.
                    intArr[0, y + hOff, x + wOff] = c.A / 255.0;
                    intArr[1, y + hOff, x + wOff] = c.R / 255.0;
                    intArr[2, y + hOff, x + wOff] = c.G / 255.0;
                    intArr[3, y + hOff, x + wOff] = c.B / 255.0;
                }
            }

            // Convolve
            for (int c = 0; c < cNumChannels; c++) {
                for (int y = 0; y < intH; y++) {
                    for (int x = 0; x < intW; x++) {
                        double sum = 0;
                        for (int n = 0; n < kH; n++) {
                            int yy = y - hOff + n;
                            // Samples outside the padded area are skipped, which is the same as
                            // treating them as zero.
                            if (yy >= 0 && yy < intH) {
                                for (int m = 0; m < kW; m++) {
                                    int xx = x - wOff + m;
                                    if (xx >= 0 && xx < intW) {
                                        sum += kernel[m, n] * intArr[c, yy, xx];
                                    }
                                }
                            }
                        }
                        conArr[c, y, x] = sum;
                    }
                }
            }

            // Write out.
            Bitmap bmp = new Bitmap(intW, intH);
            for (int x = 0; x < intW; x++) {
                for (int y = 0; y < intH; y++) {
                    // Each value is rounded and clamped to 0..255. A kernel whose weights sum
                    // above 1, or that has negative weights, can push values out of range.
                    bmp.SetPixel(x, y, Color.FromArgb((int)MathHelper.Clamp(Math.Round(conArr[0, y, x] * 255.0), 0, 255), (int)MathHelper.Clamp(Math.Round(conArr[1, y, x] * 255.0), 0, 255), (int)MathHelper.Clamp(Math.Round(conArr[2, y, x] * 255.0), 0, 255), (int)MathHelper.Clamp(Math.Round(conArr[3, y, x] * 255.0), 0, 255)));
                }
            }

            return bmp;
        }

        /// <summary>
        /// Convolves a bitmap using a separable kernel.
        /// http://en.wikipedia.org/wiki/Separable_filter
        /// </summary>
        /// <remarks>A 7x7 kernel requires 49 steps, but a separable kernel requires only 7x2=14 steps.</remarks>
        /// <param name="src">The bitmap to process.</param>
        /// <param name="kernel">The kernel to convolve.</param>
        /// <returns>The transformed bitmap.</returns>
        public static Bitmap Convolve2d(Bitmap src, double[] kernel) {
            // Check the args.
            if (src == null) {
                throw new ArgumentNullException("src");
            }
            if (kernel == null) {
                throw new ArgumentNullException("kernel");
            }
            int kW = kernel.Length;
            if (kW % 2 == 0) {
                throw new ArgumentException("Must be of odd length", "kernel");
            }
            int wOff = (kW - 1) / 2;

            // Storage for pixels with some padding to make out-of-bounds calculations easier.
            const int cNumChannels = 4;
            int srcH = src.Height;
            int srcW = src.Width;
            int intH = srcH + 2 * wOff;
            // The output grows by 2 * wOff in each direction. For example, an 11-tap kernel adds
            // 10 pixels to the width and to the height.
            int intW = srcW + 2 * wOff;
            double[,,] intArr = new double[cNumChannels, intH, intW];          // intermediate
            double[,,] conArr = new double[cNumChannels, intH, intW];          // convoluted image

            // Read pixels in.
            for (int y = 0; y < srcH; y++) {
                for (int x = 0; x < srcW; x++) {
                    Color c = src.GetPixel(x, y);
                    intArr[0, y + wOff, x + wOff] = c.A / 255.0;
                    intArr[1, y + wOff, x + wOff] = c.R / 255.0;
                    intArr[2, y + wOff, x + wOff] = c.G / 255.0;
                    intArr[3, y + wOff, x + wOff] = c.B / 255.0;
                }
            }

            // Convolve horizontal.
            for (int c = 0; c < cNumChannels; c++) {
                for (int y = 0; y < intH; y++) {
                    for (int x = 0; x < intW; x++) {
                        double sum = 0;
                        for (int m = 0; m < kW; m++) {
                            int xx = x - wOff + m;
                            if (xx >= 0 && xx < intW) {
                                sum += kernel[m] * intArr[c, y, xx];
                            }
                        }
                        conArr[c, y, x] = sum;
                    }
                }
            }

            // Convolve vertical.
            for (int c = 0; c < cNumChannels; c++) {
                for (int x = 0; x < intW; x++) {
                    for (int y = 0; y < intH; y++) {
                        double sum = 0;
                        for (int m = 0; m < kW; m++) {
                            int yy = y - wOff + m;
                            if (yy >= 0 && yy < intH) {
                                sum += kernel[m] * conArr[c, yy, x];
                            }
                        }
                        // The vertical result reuses intArr as its output. The source pixels are
                        // no longer needed at this point.
                        intArr[c, y, x] = sum;
                    }
                }
            }

            // Write out.
            Bitmap bmp = new Bitmap(intW, intH);
            for (int x = 0; x < intW; x++) {
                for (int y = 0; y < intH; y++) {
                    bmp.SetPixel(x, y, Color.FromArgb((int)MathHelper.Clamp(Math.Round(intArr[0, y, x] * 255.0), 0, 255), (int)MathHelper.Clamp(Math.Round(intArr[1, y, x] * 255.0), 0, 255), (int)MathHelper.Clamp(Math.Round(intArr[2, y, x] * 255.0), 0, 255), (int)MathHelper.Clamp(Math.Round(intArr[3, y, x] * 255.0), 0, 255)));
                }
            }

            return bmp;
        }

        /// <summary>
        /// Creates a one-dimensional Gaussian kernel, which can be safely used on both horizontal and vertical axes.
        /// </summary>
        /// <param name="sigma">Controls the blurriness of the resulting image. Smaller value = less blur.</param>
        /// <param name="sigmaCount">Maximum distance (in sigmas) before throwing away a pixel value when applying the kernel. Larger value = more samples = more accurate (but possibly blurrier) image.</param>
        /// <param name="scale">The scale of the bitmap after it has the kernel applied.</param>
        /// <returns>The one dimensional kernel.</returns>
        public static double[] CreateGaussianKernel1d(double sigma, int sigmaCount, double scale) {
            // Work out kernel boundaries.
            int radius = (int)Math.Ceiling(sigmaCount * sigma);
            int dim = radius * 2 + 1;

            // Generate the kernel in a single dimension.
            double[] arr = new double[dim];
            double sum = 0;
            for (int x = 0; x < dim; x++) {
                double value = MathHelper.Gaussian(x - radius, sigma);
                arr[x] = value;
                sum += value;
            }

            // Normalise the values based on the specified scale.
            if (sum != 0) {
                for (int i = 0; i < dim; i++) {
                    arr[i] *= scale / sum;
                }
            }

            return arr;
        }

        /// <summary>
        /// Converts a bitmap to monochrome silhouette.
        /// </summary>
        /// <param name="src">The bitmap to convert</param>
        /// <param name="destColor">The color of the monochrome silhouette</param>
        /// <returns>The transformed bitmap</returns>
        public static Bitmap ToMonochrome(Bitmap src, Color destColor) {
            // Work out bounds.
            if (src == null) {
                throw new ArgumentNullException("src");
            }
            int h = src.Height;
            int w = src.Width;

            // Process the image.
            Bitmap bmp = new Bitmap(w, h);
            for (int y = 0; y < h; y++) {
                for (int x = 0; x < w; x++) {
                    // Only the source alpha is kept. All colour comes from destColor, and
                    // destColor's own alpha is ignored.
                    bmp.SetPixel(x, y, Color.FromArgb(src.GetPixel(x, y).A, destColor.R, destColor.G, destColor.B));
                }
            }
            return bmp;
        }

        /// <summary>
        /// Converts a bitmap into a kernel indexed using x, y coordinates.
        /// </summary>
        /// <remarks>Coordinates start at an index of 0 from the top-left, just like any bitmap.</remarks>
        /// <param name="src">The bitmap</param>
        /// <param name="scale">Scales the values to sum up to this arbitrary number</param>
        /// <returns>The new kernel</returns>
        public static double[,] ToKernel(Bitmap src, double scale) {
            int h = src.Height;
            int w = src.Width;
            double[,] kernel = new double[w, h];
            double sum = 0;
            // Work out bounds.
            for (int y = 0; y < h; y++) {
                for (int x = 0; x < w; x++) {
                    // Brightness is the HSL lightness in [0, 1]. The kernel is indexed [x, y], so
                    // its first dimension is the bitmap width.
                    double brightness = src.GetPixel(x, y).GetBrightness();
                    kernel[x, y] = brightness;
                    sum += brightness;
                }
            }

            // Normalise.
            if (sum != 0) {
                for (int y = 0; y < h; y++) {
                    for (int x = 0; x < w; x++) {
                        kernel[x, y] *= scale / sum;
                    }
                }
            }
            return kernel;
        }

        /// <summary>
        /// Applies a Gaussian blur function.
        /// </summary>
        /// <param name="src">A bitmap</param>
        /// <param name="sigma">Controls the blurriness of the resulting image. Smaller value = less blur.</param>
        /// <param name="sigmaCount">Maximum distance (in sigmas) before throwing away a pixel value when applying the kernel. Larger value = more samples = more accurate (but possibly blurrier) image.</param>
        /// <param name="scale">The scale of the bitmap after it has the kernel applied.</param>
        /// <returns>The transformed bitmap.</returns>
        public static Bitmap GaussianBlur(Bitmap src, double sigma, int sigmaCount, double scale) {
            // The same kernel is applied in both passes, so the total gain is scale squared. For
            // example, a scale of 2 brightens 4 times.
            return Convolve2d(src, CreateGaussianKernel1d(sigma, sigmaCount, scale));
        }
    }
}
