/*
 * Wraps the ZXing.Net BarcodeWriter and BarcodeReader to render QR and CODE_128 images as Bitmaps
 * and to read text back from an image given as a file path or a Bitmap. It also writes a Bitmap to
 * a file or to a Base64 string. Every method catches all exceptions, prints the message to the
 * console and returns null or false instead of throwing, so callers learn of failure only through
 * the return value. A typical flow is to encode and then call saveImageToFile or
 * getBase64StringFromImage; each decode call builds its own reader.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;

namespace com.eldenix.www.tools {
    class MyZxingTool {
        /// <summary>
        /// 二维码生成
        /// </summary>
        /// <param name="contents">待编码的二维码内容</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <returns>生成成功则返回图片对象Bitmap，否则返回null</returns>
        public static Bitmap encodeQRCode(string contents, int width, int height) {
            Bitmap codeBitmap = null;
            try {
                // UTF-8 lets non-ASCII text be encoded. Error correction level M gives up some
                // capacity so that part of a damaged symbol can still be read. DisableECI leaves
                // the ECI marker out of the symbol.
                EncodingOptions options = new QrCodeEncodingOptions {
                    DisableECI = true,
                    CharacterSet = "UTF-8",  //设置内容编码
                    ErrorCorrection = ZXing.QrCode.Internal.ErrorCorrectionLevel.M,//设置二维码纠错等级
                    Width = width,
                    Height = height
                };
                BarcodeWriter writer = new BarcodeWriter {
                    Options = options,
                    Format = BarcodeFormat.QR_CODE//选择二维码格式
                };
                // Write throws when the contents cannot be encoded; the catch turns that into a
                // null return.
                codeBitmap = writer.Write(contents);//生成二维码
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return codeBitmap;
        }

        /// <summary>
        /// 二维码识别
        /// </summary>
        /// <param name="imgPath">图片路径</param>
        /// <returns>识别成功则返回图片对象包含的字符串，否则返回null</returns>
        public static string decodeQRCode(string imgPath) {
            string codeStr = null;
            try {
                // AutoRotate lets the reader also try rotated orientations of the image.
                BarcodeReader reader = new BarcodeReader {
                    AutoRotate = true
                };
                // Image.FromFile keeps the file locked until it is disposed. The pixels are
                // therefore copied into a separate Bitmap, and the using blocks dispose both,
                // releasing the file once decoding ends.
                using (Image image = Image.FromFile(imgPath))
                using (Bitmap bitmap = new Bitmap(image)) {
                    // Decode returns null when no code is found; the .Text access then throws, and
                    // the catch turns that into a null return.
                    Result result = reader.Decode(bitmap);
                    codeStr = result.Text;
                }
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return codeStr;
        }

        /// <summary>
        /// 二维码识别
        /// </summary>
        /// <param name="bitmap">图片对象</param>
        /// <returns>识别成功则返回图片对象包含的字符串，否则返回null</returns>
        public static string decodeQRCode(Bitmap bitmap) {
            string codeStr = null;
            try {
                BarcodeReader reader = new BarcodeReader {
                    AutoRotate = true
                };
                // The caller's Bitmap is decoded as given and is not disposed here; the caller
                // keeps ownership of it.
                Result result = reader.Decode(bitmap);
                codeStr = result.Text;
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return codeStr;
        }

        /// <summary>
        /// 条码（一维码）生成
        /// </summary>
        /// <param name="contents">待编码的条码内容</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <returns>生成成功则返回图片对象Bitmap，否则返回null</returns>
        public static Bitmap encodeBarCode(string contents, int width, int height) {
            Bitmap codeBitmap = null;
            try {
                // Only width and height are taken from these options; the symbology is set by
                // Format below.
                EncodingOptions options = new QrCodeEncodingOptions {
                    Width = width,
                    Height = height
                };
                BarcodeWriter writer = new BarcodeWriter {
                    Options = options,
                    Format = BarcodeFormat.CODE_128//选择条码格式
                };
                // Contents containing characters that CODE_128 cannot encode make Write throw, so
                // the method returns null.
                codeBitmap = writer.Write(contents);//生成条码
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return codeBitmap;
        }

        /// <summary>
        /// 条码（一维码）识别
        /// </summary>
        /// <param name="imgPath">图片路径</param>
        /// <returns>识别成功则返回图片对象包含的字符串，否则返回null</returns>
        public static string decodeBarCode(string imgPath) {
            string codeStr = null;
            try {
                // The reader is configured exactly as in decodeQRCode, with no format restriction,
                // so the two path-based methods behave the same on any code the reader recognises.
                BarcodeReader reader = new BarcodeReader {
                    AutoRotate = true
                };
                using (Image image = Image.FromFile(imgPath))
                using (Bitmap bitmap = new Bitmap(image)) {
                    Result result = reader.Decode(bitmap);
                    codeStr = result.Text;
                }
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return codeStr;
        }

        /// <summary>
        /// 条码（一维码）识别
        /// </summary>
        /// <param name="bitmap">图片对象</param>
        /// <returns>识别成功则返回图片对象包含的字符串，否则返回null</returns>
        public static string decodeBarCode(Bitmap bitmap) {
            string codeStr = null;
            try {
                BarcodeReader reader = new BarcodeReader {
                    AutoRotate = true
                };
                Result result = reader.Decode(bitmap);
                codeStr = result.Text;
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return codeStr;
        }

        /// <summary>
        /// 将图片保存到本地文件
        /// </summary>
        /// <param name="bitmap">图片对象</param>
        /// <param name="imageFilePath">目标文件保存地址</param>
        /// <param name="imageFormat">图片格式，类型于System.Drawing.Imaging.ImageFormat.Icon</param>
        /// <returns>保存成功结果为true，保存失败结果为false</returns>
        public static bool saveImageToFile(Bitmap bitmap, string imageFilePath, ImageFormat imageFormat) {
            bool saved = false;
            try {
                // FileMode.Create overwrites an existing file. saved becomes true only after the
                // stream has been written and closed, so a failure during the save returns false,
                // possibly leaving a partial file behind.
                using (FileStream stream = new FileStream(imageFilePath, FileMode.Create)) {
                    bitmap.Save(stream, imageFormat);
                }
                saved = true;
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            }
            return saved;
        }

        /// <summary>
        /// 将图片对象转换为Base64字符串
        /// </summary>
        /// <param name="bitmap">图片对象</param>
        /// <param name="imageFormat">图片格式，类型于System.Drawing.Imaging.ImageFormat.Icon</param>
        /// <returns>转换成功则返回字符串，失败则返回null</returns>
        public static string getBase64StringFromImage(Bitmap bitmap, ImageFormat imageFormat) {
            string base64String = null;
            MemoryStream ms = null;
            try {
                ms = new MemoryStream();
                // The image is encoded in imageFormat into memory, and the whole byte array is
                // Base64-encoded, so the string is about four thirds the size of the encoded
                // image. The finally block closes the stream whether or not encoding succeeds.
                bitmap.Save(ms, imageFormat);
                byte[] arr = ms.ToArray();
                base64String = Convert.ToBase64String(arr);
            } catch (Exception e) {
                Console.WriteLine(e.Message);
            } finally {
                if (ms != null) {
                    ms.Close();
                    ms = null;
                }
            }
            return base64String;
        }
    }
}
