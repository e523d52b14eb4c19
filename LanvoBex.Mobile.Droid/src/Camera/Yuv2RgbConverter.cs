/*
 * Converts CameraX frames in YUV_420_888 or NV21 format into ARGB_8888 bitmaps using the
 * RenderScript YUV-to-RGB intrinsic. Yuv2Rgb sizes a byte array for the crop rectangle and has
 * ImageToByteBuffer repack the three planes into NV21 order: the whole Y plane first, then V and U
 * bytes interleaved. The intrinsic then converts that array into a new bitmap. The RenderScript
 * context and the script are created lazily on the first conversion and reused after that.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Renderscripts;
using AndroidX.Camera.Core;

namespace LanvoBex.Mobile.Droid.Camera
{
    public class Yuv2RgbConverter
    {
        private Context _context;
        /// <summary>
        /// Lazy, so the RenderScript setup cost falls on the first conversion rather than on
        /// construction.
        /// </summary>
        private Lazy<ScriptIntrinsicYuvToRGB> _lazyConverterScript;
        private Lazy<RenderScript> _lazyrenderScript;

        public Yuv2RgbConverter(Context context)
        {
            // 初始化Android 渲染脚本
            // 脚本可通过GPU加速图像处理
            _lazyrenderScript = new Lazy<RenderScript>(() => RenderScript.Create(context));
            // 初始化Yuv2Rgb 转换器
            _lazyConverterScript = new Lazy<ScriptIntrinsicYuvToRGB>(() => ScriptIntrinsicYuvToRGB.Create(RenderScript, Element.U8_4(RenderScript)));
        }

        private RenderScript RenderScript => _lazyrenderScript.Value;

        private ScriptIntrinsicYuvToRGB ConverterScript => _lazyConverterScript.Value;

        public bool Yuv2Rgb(IImageProxy image, out Bitmap bitmap)
        {
            // 仅支持以下格式转换
            if (image.Format != ((int)ImageFormatType.Yuv420888) && image.Format != (int)ImageFormatType.Nv21)
            {
                bitmap = null;
                return false;
            }

            // YUV图像需要占用的大小 = 裁剪区域的像素点个数 * YUV_420_888格式每个像素的位数 / 8。
            // 计算YUV_420_888格式需要占用的大小 = 像素点总个数 * 1.5
            var size = image.CropRect.Width() * image.CropRect.Height();
            var pixelSizeBits = ImageFormat.GetBitsPerPixel(ImageFormatType.Yuv420888);
            // For a 640x480 crop, 307200 pixels × 12 bits / 8 gives 460800 bytes: 307200 for Y and
            // 153600 for the interleaved chroma.
            var yuvBytes = new byte[size * pixelSizeBits / 8];
            // 将image中的三通道YUV数据转化为单通道byte数组数据
            if (!ImageToByteBuffer(image, yuvBytes))
            {
                bitmap = null;
                return false;
            }
            // Declared as NV21 so the intrinsic reads Y followed by interleaved VU, the order
            // ImageToByteBuffer writes.
            var yuvType = new Android.Renderscripts.Type.Builder(RenderScript, Element.YUV(RenderScript)).SetYuvFormat((int)ImageFormatType.Nv21).Create();

            // Width and height match the crop rectangle.
            bitmap = Bitmap.CreateBitmap(image.CropRect.Width(), image.CropRect.Height(), Bitmap.Config.Argb8888);

            var aIn = Allocation.CreateSized(RenderScript, yuvType.Element, yuvBytes.Length);
            var outAlloc = Allocation.CreateFromBitmap(RenderScript, bitmap);

            // 填充数据到输入Allocation
            aIn.CopyFrom(yuvBytes);
            ConverterScript.SetInput(aIn);

            ConverterScript.ForEach(outAlloc);

            // Copies the converted pixels into the bitmap returned through the out parameter.
            outAlloc.CopyTo(bitmap);

            return true;
        }

        private bool ImageToByteBuffer(IImageProxy image, byte[] yuvBytes)
        {
            if (image.Format != ((int)ImageFormatType.Yuv420888) && image.Format != (int)ImageFormatType.Nv21)
            {
                return false;
            }

            var imageWidth = image.CropRect.Width();
            var imageHeight = image.CropRect.Height();
            // Equals the Y byte count and is also the index where the chroma bytes start.
            var outBufferSize = image.CropRect.Width() * image.CropRect.Height();
            // 分批取出 YUV 数据里的Y、U、V分量值，注意存储时 UV 是交错进行的
            for (var planeIndex = 0; planeIndex < image.GetPlanes().Length; planeIndex++)
            {
                var plane = image.GetPlanes()[planeIndex];
                int outStride;
                int outputOffset;
                // For a 4x2 crop, outBufferSize is 8: Y fills 0–7, V goes to 8 and 10, and U goes
                // to 9 and 11.
                switch (planeIndex)
                {
                    case 0:
                        {
                            // 写入Y颜色数据
                            // y分量，存储时每个元素间隔为1
                            outStride = 1;
                            outputOffset = 0;
                            break;
                        }
                    case 1:
                        {
                            // U分量，存储时每个元素间隔为2，第一个元素起始位置为outBufferSize + 1
                            outStride = 2;
                            // U数据与V数据交错，位于V数据之后
                            outputOffset = outBufferSize + 1;
                            break;
                        }
                    case 2:
                        {
                            // V分量，存储时每个元素间隔为2，第一个元素起始位置为outBufferSize
                            outStride = 2;
                            // V数据紧随Y颜色数据后面
                            outputOffset = outBufferSize;
                            break;
                        }
                    // An image with more than three planes is rejected.
                    default:
                        return false;
                }

                // 像素偏移量
                var pixelStride = plane.PixelStride;
                // 行大小
                var rowStride = plane.RowStride;
                // Holds one source row for the strided copy path.
                var rowBuffer = new byte[rowStride];

                var buffer = plane.Buffer;

                // 以Plane为单位遍历分量数据
                var width = planeIndex == 0 ? imageWidth : imageWidth / 2;

                // Plane数据中存储的是Y、U、V分量像素阵列，height = 原图高度 / Plane高度缩放值
                var height = planeIndex == 0 ? imageHeight : imageHeight / 2;
                // Chroma planes are subsampled by two in each direction, so the crop origin is
                // halved; Left 10, Top 4, rowStride 640 and pixelStride 2 give a start of 2*640 +
                // 5*2 = 1290.
                var srcPos = planeIndex == 0
                    ? image.CropRect.Top * rowStride + image.CropRect.Left * pixelStride
                    : image.CropRect.Top / 2 * rowStride + image.CropRect.Left / 2 * pixelStride;
                // 以YUV_420_888图像4:2:0采样一次分量信息规则分批取出数据。
                for (var row = 0; row < height; row++)
                {
                    buffer.Position(srcPos + row * rowStride);
                    // 当取出YUV_420_888格式图像的Y颜色分量时
                    if (outStride == 1 && pixelStride == 1)
                    {
                        // 一次将一行数据写入byte数组
                        buffer.Get(yuvBytes, outputOffset, width);
                        // This advances by width, so no row padding is copied into the output.
                        outputOffset += width;
                    }
                    else
                    {
                        // Reads up to the last needed sample rather than the full rowStride,
                        // because a plane's final row may not be padded out to rowStride; width
                        // 320 with pixelStride 2 reads 639 bytes.
                        buffer.Get(rowBuffer, 0, (width - 1) * pixelStride + 1);
                        for (var col = 0; col < width; col++)
                        {
                            // Takes every pixelStride-th source byte and writes it outStride
                            // apart, which interleaves V and U.
                            yuvBytes[outputOffset] = rowBuffer[col * pixelStride];
                            outputOffset += outStride;
                        }
                    }
                }
            }

            return true;
        }
    }
}
