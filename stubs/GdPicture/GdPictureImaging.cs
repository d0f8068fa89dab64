// Stand-in for GdPicture.NET's imaging object: images are System.Drawing bitmaps kept under integer ids.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace TorderelGdPicture
{
    public partial class GdPictureImaging : IDisposable
    {
        private readonly Dictionary<int, Bitmap> _images = new Dictionary<int, Bitmap>();
        private readonly Dictionary<int, List<Bitmap>> _multiPages = new Dictionary<int, List<Bitmap>>();
        private readonly Dictionary<int, TiffCompression> _compressions = new Dictionary<int, TiffCompression>();
        private readonly Dictionary<int, KeyValuePair<string, List<Bitmap>>> _openTiffFiles = new Dictionary<int, KeyValuePair<string, List<Bitmap>>>();
        private int _nextId = 1;
        private GdPictureStatus _stat = GdPictureStatus.OK;

        public GdPictureStatus GetStat() => _stat;

        private GdPictureStatus Set(GdPictureStatus status) => _stat = status;

        private int Add(Bitmap bitmap)
        {
            var id = _nextId++;
            _images[id] = bitmap;
            return id;
        }

        private Bitmap Get(int imageId)
        {
            return _images.TryGetValue(imageId, out var bitmap) ? bitmap : null;
        }

        public int CreateGdPictureImageFromFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                Set(GdPictureStatus.FileNotFound);
                return 0;
            }
            try
            {
                using (var stream = File.OpenRead(fileName))
                {
                    return CreateGdPictureImageFromStream(stream);
                }
            }
            catch (Exception)
            {
                Set(GdPictureStatus.GenericError);
                return 0;
            }
        }

        public int CreateGdPictureImageFromStream(Stream stream)
        {
            try
            {
                using (var image = Image.FromStream(stream))
                {
                    Set(GdPictureStatus.OK);
                    var id = Add(new Bitmap(image));
                    _compressions[id] = ReadTiffCompression(image);
                    var frames = image.GetFrameCount(FrameDimension.Page);
                    if (frames > 1)
                    {
                        var pages = new List<Bitmap>();
                        for (var i = 0; i < frames; i++)
                        {
                            image.SelectActiveFrame(FrameDimension.Page, i);
                            pages.Add(new Bitmap(image));
                        }
                        _multiPages[id] = pages;
                    }
                    return id;
                }
            }
            catch (Exception)
            {
                Set(GdPictureStatus.GenericError);
                return 0;
            }
        }

        /// <summary>The TIFF compression tag (259) of an image; Default for other formats.</summary>
        private static TiffCompression ReadTiffCompression(Image image)
        {
            var item = image.PropertyIdList.Contains(0x0103) ? image.GetPropertyItem(0x0103) : null;
            if (item == null || item.Value.Length < 2)
            {
                return TiffCompression.TiffCompressionDefault;
            }
            var code = BitConverter.ToUInt16(item.Value, 0);
            return Enum.IsDefined(typeof(TiffCompression), (int)code) ? (TiffCompression)code : TiffCompression.TiffCompressionDefault;
        }

        public int CreateClonedGdPictureImage(int imageId)
        {
            var bitmap = Get(imageId);
            if (bitmap == null)
            {
                Set(GdPictureStatus.InvalidParameter);
                return 0;
            }
            var id = Add(new Bitmap(bitmap));
            _compressions[id] = GetTiffCompression(imageId);
            if (_multiPages.TryGetValue(imageId, out var pages))
            {
                _multiPages[id] = pages.Select(p => new Bitmap(p)).ToList();
            }
            Set(GdPictureStatus.OK);
            return id;
        }

        public TiffCompression GetTiffCompression(int imageId) => _compressions.TryGetValue(imageId, out var compression) ? compression : TiffCompression.TiffCompressionDefault;

        public GdPictureStatus Rotate(int imageId, RotateFlipType rotation)
        {
            var bitmap = Get(imageId);
            if (bitmap == null) return Set(GdPictureStatus.InvalidParameter);
            bitmap.RotateFlip(rotation);
            return Set(GdPictureStatus.OK);
        }

        public GdPictureStatus SaveAsStream(int imageId, Stream stream, DocumentFormat format, int encoderParameter)
        {
            byte[] data = null;
            var length = 0;
            var status = SaveAsByteArray(imageId, ref data, ref length, format, encoderParameter);
            if (status == GdPictureStatus.OK)
            {
                stream.Write(data, 0, length);
            }
            return status;
        }

        /// <summary>Starts a multi-page TIFF file with the image as its first page; it is written on TiffCloseMultiPageFile.</summary>
        public GdPictureStatus TiffSaveAsMultiPageFile(int imageId, string filePath, TiffCompression compression)
        {
            var bitmap = Get(imageId);
            if (bitmap == null) return Set(GdPictureStatus.InvalidParameter);
            _openTiffFiles[imageId] = new KeyValuePair<string, List<Bitmap>>(filePath, new List<Bitmap> { new Bitmap(bitmap) });
            return Set(GdPictureStatus.OK);
        }

        public GdPictureStatus TiffAddToMultiPageFile(int multiPageImageId, int imageId)
        {
            var bitmap = Get(imageId);
            if (bitmap == null || !_openTiffFiles.TryGetValue(multiPageImageId, out var file)) return Set(GdPictureStatus.InvalidParameter);
            file.Value.Add(new Bitmap(bitmap));
            return Set(GdPictureStatus.OK);
        }

        /// <summary>Writes the pages of a file begun with TiffSaveAsMultiPageFile; for any other image there is nothing to close.</summary>
        public GdPictureStatus TiffCloseMultiPageFile(int imageId)
        {
            if (!_openTiffFiles.TryGetValue(imageId, out var file))
            {
                return Set(GdPictureStatus.OK);
            }
            _openTiffFiles.Remove(imageId);
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Tiff.Guid);
            using (var parameters = new EncoderParameters(1))
            {
                var first = file.Value[0];
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                first.Save(file.Key, codec, parameters);
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                foreach (var page in file.Value.Skip(1))
                {
                    first.SaveAdd(page, parameters);
                }
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                first.SaveAdd(parameters);
            }
            file.Value.ForEach(page => page.Dispose());
            return Set(GdPictureStatus.OK);
        }

        public int CreateGdPictureImageFromBitmap(Bitmap bitmap)
        {
            Set(GdPictureStatus.OK);
            return Add(new Bitmap(bitmap));
        }

        public GdPictureStatus ReleaseGdPictureImage(int imageId)
        {
            if (_images.TryGetValue(imageId, out var bitmap))
            {
                bitmap.Dispose();
                _images.Remove(imageId);
                _compressions.Remove(imageId);
                if (_multiPages.TryGetValue(imageId, out var pages))
                {
                    pages.ForEach(p => p.Dispose());
                    _multiPages.Remove(imageId);
                }
                return Set(GdPictureStatus.OK);
            }
            return Set(GdPictureStatus.InvalidParameter);
        }

        public int GetWidth(int imageId) => Get(imageId)?.Width ?? 0;

        public int GetHeight(int imageId) => Get(imageId)?.Height ?? 0;

        public int GetBitDepth(int imageId) => Get(imageId) == null ? 0 : Image.GetPixelFormatSize(Get(imageId).PixelFormat);

        public float GetHorizontalResolution(int imageId) => Get(imageId)?.HorizontalResolution ?? 0;

        public float GetVerticalResolution(int imageId) => Get(imageId)?.VerticalResolution ?? 0;

        public GdPictureStatus SetHorizontalResolution(int imageId, float resolution)
        {
            var bitmap = Get(imageId);
            if (bitmap == null) return Set(GdPictureStatus.InvalidParameter);
            bitmap.SetResolution(resolution, bitmap.VerticalResolution);
            return Set(GdPictureStatus.OK);
        }

        public GdPictureStatus SetVerticalResolution(int imageId, float resolution)
        {
            var bitmap = Get(imageId);
            if (bitmap == null) return Set(GdPictureStatus.InvalidParameter);
            bitmap.SetResolution(bitmap.HorizontalResolution, resolution);
            return Set(GdPictureStatus.OK);
        }

        public bool TiffIsMultiPage(int imageId) => _multiPages.ContainsKey(imageId);

        public int TiffGetPageCount(int imageId) => _multiPages.TryGetValue(imageId, out var pages) ? pages.Count : (Get(imageId) == null ? 0 : 1);

        public GdPictureStatus TiffSelectPage(int imageId, int pageNumber)
        {
            if (!_multiPages.TryGetValue(imageId, out var pages))
            {
                return Set(pageNumber == 1 && Get(imageId) != null ? GdPictureStatus.OK : GdPictureStatus.InvalidParameter);
            }
            if (pageNumber < 1 || pageNumber > pages.Count) return Set(GdPictureStatus.InvalidParameter);
            _images[imageId].Dispose();
            _images[imageId] = new Bitmap(pages[pageNumber - 1]);
            return Set(GdPictureStatus.OK);
        }

        public GdPictureStatus SelectPage(int imageId, int page) => TiffSelectPage(imageId, page);

        public int TiffCreateMultiPageFromGdPictureImage(int imageId)
        {
            var bitmap = Get(imageId);
            if (bitmap == null)
            {
                Set(GdPictureStatus.InvalidParameter);
                return 0;
            }
            var id = Add(new Bitmap(bitmap));
            _multiPages[id] = new List<Bitmap> { new Bitmap(bitmap) };
            Set(GdPictureStatus.OK);
            return id;
        }

        public GdPictureStatus TiffAppendPageFromGdPictureImage(int multiPageImageId, int imageId)
        {
            var bitmap = Get(imageId);
            if (bitmap == null || !_multiPages.TryGetValue(multiPageImageId, out var pages)) return Set(GdPictureStatus.InvalidParameter);
            pages.Add(new Bitmap(bitmap));
            return Set(GdPictureStatus.OK);
        }

        /// <summary>
        /// Compression and quality are ignored, and every page is written with System.Drawing's
        /// default TIFF encoding, unlike GdPicture, which applies the given compression.
        /// </summary>
        public GdPictureStatus TiffSaveMultiPageToFile(int imageId, string filePath, TiffCompression compression, int quality)
        {
            if (!_multiPages.TryGetValue(imageId, out var pages)) return SaveAsTIFF(imageId, filePath, compression, quality);
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Tiff.Guid);
            using (var parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                var first = pages[0];
                first.Save(filePath, codec, parameters);
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                foreach (var page in pages.Skip(1))
                {
                    first.SaveAdd(page, parameters);
                }
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                first.SaveAdd(parameters);
            }
            return Set(GdPictureStatus.OK);
        }

        private GdPictureStatus Save(int imageId, string filePath, ImageFormat format)
        {
            var bitmap = Get(imageId);
            if (bitmap == null) return Set(GdPictureStatus.InvalidParameter);
            bitmap.Save(filePath, format);
            return Set(GdPictureStatus.OK);
        }

        public GdPictureStatus SaveAsBMP(int imageId, string filePath) => Save(imageId, filePath, ImageFormat.Bmp);

        public GdPictureStatus SaveAsGIF(int imageId, string filePath) => Save(imageId, filePath, ImageFormat.Gif);

        public GdPictureStatus SaveAsPNG(int imageId, string filePath) => Save(imageId, filePath, ImageFormat.Png);

        /// <summary>
        /// Compression and quality are ignored, so the file gets System.Drawing's default TIFF
        /// encoding, unlike GdPicture, which saves with the requested compression.
        /// </summary>
        public GdPictureStatus SaveAsTIFF(int imageId, string filePath, TiffCompression compression, int quality = 100) => Save(imageId, filePath, ImageFormat.Tiff);

        /// <summary>JPEG at quality 75, GdPicture's default.</summary>
        public GdPictureStatus SaveAsJPEG(int imageId, string filePath) => SaveAsJPEG(imageId, filePath, 75);

        public GdPictureStatus SaveAsJPEG(int imageId, string filePath, int quality)
        {
            var bitmap = Get(imageId);
            if (bitmap == null) return Set(GdPictureStatus.InvalidParameter);
            using (var stream = File.Create(filePath))
            {
                SaveJpeg(bitmap, stream, quality);
            }
            return Set(GdPictureStatus.OK);
        }

        private static void SaveJpeg(Bitmap bitmap, Stream stream, int quality)
        {
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
            using (var parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
                bitmap.Save(stream, codec, parameters);
            }
        }

        public GdPictureStatus SaveAsByteArray(int imageId, ref byte[] data, ref int length, DocumentFormat format, int encoderParameter)
        {
            var bitmap = Get(imageId);
            if (bitmap == null) return Set(GdPictureStatus.InvalidParameter);
            using (var stream = new MemoryStream())
            {
                switch (format)
                {
                    case DocumentFormat.DocumentFormatJPEG:
                        SaveJpeg(bitmap, stream, encoderParameter);
                        break;
                    case DocumentFormat.DocumentFormatPNG:
                        bitmap.Save(stream, ImageFormat.Png);
                        break;
                    case DocumentFormat.DocumentFormatTIFF:
                        bitmap.Save(stream, ImageFormat.Tiff);
                        break;
                    case DocumentFormat.DocumentFormatGIF:
                        bitmap.Save(stream, ImageFormat.Gif);
                        break;
                    default:
                        bitmap.Save(stream, ImageFormat.Bmp);
                        break;
                }
                data = stream.ToArray();
                length = data.Length;
            }
            return Set(GdPictureStatus.OK);
        }

        public IntPtr GetHBitmapFromGdPictureImage(int imageId)
        {
            var bitmap = Get(imageId);
            Set(bitmap == null ? GdPictureStatus.InvalidParameter : GdPictureStatus.OK);
            return bitmap?.GetHbitmap() ?? IntPtr.Zero;
        }

        /// <summary>
        /// The handle is ignored and no GDI object is freed here, although Bitmap.GetHbitmap
        /// creates one that needs DeleteObject; GdPicture's call releases the handle it gave out.
        /// </summary>
        public GdPictureStatus ReleaseHBitmap(IntPtr hBitmap)
        {
            return Set(GdPictureStatus.OK);
        }

        public GdPictureStatus DrawGdPictureImage(int sourceImageId, int destImageId, int left, int top, int width, int height, InterpolationMode interpolationMode)
        {
            var source = Get(sourceImageId);
            var dest = Get(destImageId);
            if (source == null || dest == null) return Set(GdPictureStatus.InvalidParameter);
            using (var graphics = Graphics.FromImage(dest))
            {
                graphics.InterpolationMode = interpolationMode;
                graphics.DrawImage(source, left, top, width, height);
            }
            return Set(GdPictureStatus.OK);
        }

        private GdPictureStatus Apply(int imageId, ColorMatrix matrix, float gamma = 1f)
        {
            var bitmap = Get(imageId);
            if (bitmap == null) return Set(GdPictureStatus.InvalidParameter);
            var result = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format32bppArgb);
            result.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
            using (var attributes = new ImageAttributes())
            using (var graphics = Graphics.FromImage(result))
            {
                attributes.SetColorMatrix(matrix);
                attributes.SetGamma(gamma);
                graphics.DrawImage(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, attributes);
            }
            bitmap.Dispose();
            _images[imageId] = result;
            return Set(GdPictureStatus.OK);
        }

        private static ColorMatrix Identity() => new ColorMatrix();

        /// <summary>brightness from -100 to 100 adds that share of full intensity to each channel.</summary>
        public GdPictureStatus SetBrightness(int imageId, int brightness)
        {
            var matrix = Identity();
            matrix.Matrix40 = matrix.Matrix41 = matrix.Matrix42 = brightness / 100f;
            return Apply(imageId, matrix);
        }

        /// <summary>contrast from -100 to 100 scales each channel around the middle grey.</summary>
        public GdPictureStatus SetContrast(int imageId, int contrast)
        {
            var factor = 1f + contrast / 100f;
            var matrix = Identity();
            matrix.Matrix00 = matrix.Matrix11 = matrix.Matrix22 = factor;
            matrix.Matrix40 = matrix.Matrix41 = matrix.Matrix42 = 0.5f * (1f - factor);
            return Apply(imageId, matrix);
        }

        /// <summary>saturation from -100 to 100 mixes each pixel with its luminance.</summary>
        public GdPictureStatus SetSaturation(int imageId, int saturation)
        {
            var s = 1f + saturation / 100f;
            const float r = 0.3086f, g = 0.6094f, b = 0.0820f;
            var matrix = new ColorMatrix(new[]
            {
                new[] { (1 - s) * r + s, (1 - s) * r, (1 - s) * r, 0, 0 },
                new[] { (1 - s) * g, (1 - s) * g + s, (1 - s) * g, 0, 0 },
                new[] { (1 - s) * b, (1 - s) * b, (1 - s) * b + s, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 },
            });
            return Apply(imageId, matrix);
        }

        /// <summary>gamma given in hundredths (100 leaves the image as it is).</summary>
        public GdPictureStatus SetGammaCorrection(int imageId, int gammaCorrection)
        {
            return Apply(imageId, Identity(), gammaCorrection <= 0 ? 1f : gammaCorrection / 100f);
        }

        private GdPictureStatus Convolve(int imageId, float[,] kernel)
        {
            var bitmap = Get(imageId);
            if (bitmap == null) return Set(GdPictureStatus.InvalidParameter);
            var result = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format24bppRgb);
            result.SetResolution(bitmap.HorizontalResolution, bitmap.VerticalResolution);
            for (var y = 0; y < bitmap.Height; y++)
            {
                for (var x = 0; x < bitmap.Width; x++)
                {
                    float red = 0, green = 0, blue = 0;
                    for (var ky = -1; ky <= 1; ky++)
                    {
                        for (var kx = -1; kx <= 1; kx++)
                        {
                            var pixel = bitmap.GetPixel(Math.Min(Math.Max(x + kx, 0), bitmap.Width - 1), Math.Min(Math.Max(y + ky, 0), bitmap.Height - 1));
                            var k = kernel[ky + 1, kx + 1];
                            red += pixel.R * k;
                            green += pixel.G * k;
                            blue += pixel.B * k;
                        }
                    }
                    result.SetPixel(x, y, Color.FromArgb(Clamp(red), Clamp(green), Clamp(blue)));
                }
            }
            bitmap.Dispose();
            _images[imageId] = result;
            return Set(GdPictureStatus.OK);
        }

        private static int Clamp(float value) => (int)Math.Min(255, Math.Max(0, value));

        public GdPictureStatus FxSharpen(int imageId) => Convolve(imageId, new float[,] { { 0, -1, 0 }, { -1, 5, -1 }, { 0, -1, 0 } });

        public GdPictureStatus FxSharpenMore(int imageId) => Convolve(imageId, new float[,] { { -1, -1, -1 }, { -1, 9, -1 }, { -1, -1, -1 } });

        public GdPictureStatus FxEdgeEnhance(int imageId) => Convolve(imageId, new float[,] { { 0, 0, 0 }, { -1, 2, 0 }, { 0, 0, 0 } });

        public GdPictureStatus FxContour(int imageId) => Convolve(imageId, new float[,] { { -1, -1, -1 }, { -1, 8, -1 }, { -1, -1, -1 } });

        public GdPictureStatus FxConnectedContour(int imageId) => Convolve(imageId, new float[,] { { 0, -1, 0 }, { -1, 4, -1 }, { 0, -1, 0 } });

        /// <summary>
        /// Apply redraws into a Format32bppArgb bitmap, so afterwards GetBitDepth reports 32 with
        /// equal RGB channels, unlike GdPicture, whose conversion leaves an 8-bit grayscale image.
        /// </summary>
        public GdPictureStatus ConvertTo8BppGrayScale(int imageId)
        {
            const float r = 0.299f, g = 0.587f, b = 0.114f;
            var matrix = new ColorMatrix(new[]
            {
                new[] { r, r, r, 0, 0 },
                new[] { g, g, g, 0, 0 },
                new[] { b, b, b, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 },
            });
            return Apply(imageId, matrix);
        }

        /// <summary>Writing PDF needs GdPicture's PDF engine, which this stand-in does not have.</summary>
        public GdPictureStatus PdfCreateFromMultipageTIFF(int imageId, string filePath, string title, string creator, string author, string producer, string keywords, PdfEncryption encryption, PdfRight rights, string userPassword, string ownerPassword)
        {
            return Set(GdPictureStatus.UnsupportedFeature);
        }

        public GdPictureStatus SaveAsPDF(int imageId, string filePath, string title, string creator, string author, string producer, string keywords, PdfEncryption encryption, PdfRight rights, string userPassword, string ownerPassword)
        {
            return Set(GdPictureStatus.UnsupportedFeature);
        }

        public void Dispose()
        {
            foreach (var id in _images.Keys.ToList())
            {
                ReleaseGdPictureImage(id);
            }
        }
    }
}
