/*
 * Static helpers for moving bytes between streams, images, Base64 text, files and HTTP responses,
 * plus two ways of listing network adapter MAC addresses. Images travel in two distinct encodings:
 * GetBmpBytes and Base64StringToImage use BinaryFormatter-serialized Bitmap objects, while
 * GetBytesBs64Bmp, GetBs64BmpString, GetBs64Bitmap and Base64StringToImageBmp use ordinary image
 * file bytes, so a string must be decoded by the counterpart of whichever encoder produced it.
 * ReadFully builds on CopyTo and is used by GetBytesInfo. Several conversion methods report
 * failures in a message box instead of throwing, so callers see null or no file rather than an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing.Imaging;
using System.Management;
using System.Diagnostics;

namespace MsgAuthentication.helper
{
    /// <summary>
    /// 字节包装类
    /// </summary>
    public static class StreamUtil
    {
        //Buffer大小
        private const int BufferSize = 8 * 1024;
        /// <summary>
        /// 复制Stream
        /// </summary>
        public static void CopyTo(Stream input, Stream output)
        {
            // A fixed 8 KB buffer is reused for every read, so memory stays constant however long
            // the input is.
            byte[] buffer = new byte[BufferSize];
            int read = 0;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                // Only the count actually read is written, since the last read is usually partial;
                // a 20 KB input is written as 8, 8 and 4 KB.
                output.Write(buffer, 0, read);
            }
        }
        /// <summary>
        /// 把整个Stream中的字节读出来
        /// </summary>
        /// <returns>返回此Stream的二进制数据</returns>
        public static byte[] ReadFully(Stream input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The copy runs until Read returns 0, so the input must reach its end or this call
                // blocks.
                CopyTo(input, ms);
                return ms.ToArray();//将Stream，转换成二进制数据
            }
        }

        /// <summary>
        /// 图片转Base64字符串
        /// </summary>
        public static string ImgToBase64String(byte[] bytes)
        {
            try
            {
                // A null array makes Convert throw, which lands in the catch and yields null after
                // the message box.
                return Convert.ToBase64String(bytes);
            }
            catch (Exception ex)
            {
                MessageBox.Show("ImgToBase64String 转换失败\nException:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
        /// <summary>
        /// 将Bitmap序列化为字节数组
        /// </summary>
        public static byte[] GetBmpBytes(Bitmap bmp)
        {
            BinaryFormatter bf = new BinaryFormatter();      //创建序列化对象
            byte[] _bytes = null;
            // A null bitmap returns null before any serialization work.
            if (bmp == null) return null;
            using (MemoryStream ms = new MemoryStream())
            {
                // This stores the whole serialized Bitmap object graph, not a plain image file, so
                // only BinaryFormatter-based readers such as Base64StringToImage can restore it.
                bf.Serialize(ms, bmp);
                _bytes = ms.ToArray();                         //把文件流读入字节数组中
            }
            return _bytes;
        }

        /// <summary>
        /// 将Bitmap转换为Jpeg格式的字节数组
        /// </summary>
        public static byte[] GetBytesBs64Bmp(Bitmap bmp)
        {
            byte[] bytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                // Every bitmap is re-encoded as JPEG, so transparency and exact pixels are not
                // preserved.
                bmp.Save(ms, ImageFormat.Jpeg);
                bytes = new byte[ms.Length];
                // Save leaves the position at the end, so it is rewound before reading; a single
                // Read is enough because a MemoryStream returns all requested bytes.
                ms.Position = 0;
                ms.Read(bytes, 0, (int)ms.Length);
            }
            return bytes;
        }

        /// <summary>
        /// 将Bitmap转换为Jpeg格式的Base64字符串
        /// </summary>
        public static string GetBs64BmpString(Bitmap bmp)
        {
            byte[] bytes = null;
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Jpeg);
                bytes = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(bytes, 0, (int)ms.Length);
            }
            // Same JPEG encoding as GetBytesBs64Bmp, returned as Base64 so it can be read back by
            // GetBs64Bitmap or Base64StringToImageBmp.
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// 根据图片获取Bitmap
        /// </summary>
        /// <param name="picPath">图片地址</param>
        public static Bitmap GetBitmap(string picPath)
        {
            // The file is read fully into memory first, so the file handle closes right away and
            // the bitmap only depends on the in-memory stream.
            return new Bitmap(new MemoryStream(File.ReadAllBytes(picPath)));
        }

        /// <summary>
        /// 图片文件移动
        /// </summary>
        private static void MoveFiles(string srcFolder, string destFolder)
        {
            DirectoryInfo di = new DirectoryInfo(srcFolder);
            FileInfo[] fiArr = di.GetFiles();
            foreach (FileInfo file in fiArr)
            {
                // The extension check is an exact, case-sensitive comparison, so a file named
                // "A.BMP" stays behind.
                if (file.Extension == ".bmp")
                {
                    file.MoveTo(Path.Combine(destFolder, file.Name));
                }
            }
        }

        /// <summary>
        /// Copies rather than moves: the source always stays in place, and an existing destination
        /// is left untouched instead of being overwritten.
        /// </summary>
        public static void MoveBmpFile(string bmpFullName, string destFileName)
        {
            FileInfo fiFile = new FileInfo(bmpFullName);
            //目标文件不存在时复制文件
            if (File.Exists(destFileName))
            {
            }
            else
                fiFile.CopyTo(destFileName);
        }

        /// <summary>
        /// bytes转成Image
        /// </summary>
        public static Image BytesToImage(byte[] buffer)
        {
            Image image = null;
            //图片存续期间GDI+仍需读取该流，故不关闭
            MemoryStream ms = new MemoryStream(buffer, true);
            image = Image.FromStream(ms);
            return image;
        }

        public static string CreateImageFromBytes(string fileName, byte[] buffer)
        {
            string generatedFileName = fileName;

            Image image = BytesToImage(buffer);
            // The image is decoded only to learn its format and then disposed; the file written
            // later is the original buffer unchanged.
            ImageFormat format = image.RawFormat;
            image.Dispose();
            // For example, fileName "out/pic" with PNG bytes becomes "out/pic.png"; formats
            // outside these five get no extension at all.
            if (format.Equals(ImageFormat.Jpeg))
            {
                generatedFileName += ".jpeg";
            }
            else if (format.Equals(ImageFormat.Png))
            {
                generatedFileName += ".png";
            }
            else if (format.Equals(ImageFormat.Bmp))
            {
                generatedFileName += ".bmp";
            }
            else if (format.Equals(ImageFormat.Gif))
            {
                generatedFileName += ".gif";
            }
            else if (format.Equals(ImageFormat.Icon))
            {
                generatedFileName += ".ico";
            }
            FileInfo fileInfo = new FileInfo(generatedFileName);

            // The parent directory is created on demand so the write below does not fail on a new
            // path.
            if (!Directory.Exists(fileInfo.Directory.FullName))
            {
                Directory.CreateDirectory(fileInfo.Directory.FullName);
            }
            File.WriteAllBytes(generatedFileName, buffer);
            return generatedFileName;
        }

        /// <summary>
        /// Base64转图片
        /// </summary>
        public static void Base64StringToImage(string strBase64, string filename)
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The binder restricts deserialization to the Bitmap type, so a payload naming any
                // other type throws and ends in the catch.
                bf.Binder = new BitmapBinder();
                byte[] bytes = Convert.FromBase64String(strBase64);
                using (MemoryStream stm = new MemoryStream(bytes))
                using (Bitmap img = (Bitmap)bf.Deserialize(stm))
                {
                    // ".bmp" is always appended to the given name, so callers pass the name
                    // without an extension.
                    img.Save(filename + ".bmp", ImageFormat.Bmp);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Base64StringToImage 转换失败\nException：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 反序列化时只允许Bitmap类型
        /// </summary>
        private sealed class BitmapBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Bitmap).FullName)
                {
                    return typeof(Bitmap);
                }
                // Any other type name, including the type's short name, is rejected with
                // SerializationException.
                throw new SerializationException("不允许的类型: " + typeName);
            }
        }

        /// <summary>
        /// 将Base64字符串转换成指定名字的Bmp图片
        /// </summary>
        /// <param name="inputStr">BASE64字符串</param>
        /// <param name="txtFileName">指定文件名</param>
        public static void Base64StringToImageBmp(string inputStr, string txtFileName)
        {
            try
            {
                // Expects Base64 of plain image file bytes, unlike Base64StringToImage; the name
                // is used exactly as given, with no extension added.
                using (Bitmap bmp = GetBs64Bitmap(inputStr))
                {
                    bmp.Save(txtFileName, ImageFormat.Bmp);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Base64StringToImage 转换失败\nException：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// 将Base64字符串转成Bitmap
        /// </summary>
        public static Bitmap GetBs64Bitmap(string inputStr)
        {
            // Invalid Base64 throws FormatException here; this method does not catch it, but
            // Base64StringToImageBmp does.
            byte[] arr = Convert.FromBase64String(inputStr);
            MemoryStream ms = new MemoryStream(arr);
            //位图存续期间GDI+仍需读取该流，故不关闭
            Bitmap bmp = new Bitmap(ms);
            return bmp;
        }

        /// <summary>
        /// 检测是否有创建文件夹
        /// </summary>
        public static void CkAndCreatePath(string fileName)
        {
            // The argument is treated as a directory path; nothing happens when the directory
            // already exists.
            if (!Directory.Exists(fileName))
            {
                Directory.CreateDirectory(fileName); //创建新路径
            }
        }


        public static string GetBytesInfo(HttpWebResponse rsp)
        {
            string info;
            using (Stream stream = rsp.GetResponseStream())
            {
                byte[] datas = ReadFully(stream);
                // The body is always decoded as UTF-8, whatever charset the response declares.
                info = Encoding.UTF8.GetString(datas);
            }
            return info;
        }

        /// <summary>
        /// 序列化对象到文件
        /// </summary>
        public static void SerializeInfo<T>(string fileFullPath, T sllCertInfo)
        {
            // File.Create overwrites any existing file at this path.
            using (FileStream stream = File.Create(fileFullPath))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(stream, sllCertInfo);
            }
        }

        /// <summary>
        /// 从文件反序列化对象
        /// </summary>
        public static T DeSerializeInfo<T>(string fileFullPath)
        {
            using (FileStream stream = File.OpenRead(fileFullPath))
            {
                BinaryFormatter bf = new BinaryFormatter();

                object o = bf.Deserialize(stream);
                // The cast throws InvalidCastException when the file holds an object of another
                // type than T.
                T resultObj = (T)o;
                return resultObj;
            }
        }

        /// <summary>
        /// 用ipconfig命令获取mac地址
        /// </summary>
        public static List<string> GetMacByIPConfig()
        {
            List<string> macList = new List<string>();

            ProcessStartInfo pStartInfo = new ProcessStartInfo("ipconfig", "/all");
            pStartInfo.UseShellExecute = false;
            pStartInfo.RedirectStandardInput = true;
            pStartInfo.RedirectStandardOutput = true;
            pStartInfo.RedirectStandardError = true;
            pStartInfo.CreateNoWindow = true;

            // Output is redirected and no window is shown, so the text can be parsed here without
            // showing a console.
            Process p = Process.Start(pStartInfo);

            StreamReader reader = p.StandardOutput;
            // One line is read ahead; each pass handles the current line and then fetches the next
            // at the bottom of the loop.
            string line = reader.ReadLine();

            while (!reader.EndOfStream)
            {
                if (!string.IsNullOrEmpty(line))
                {
                    line = line.Trim();
                    // Both the English and the Chinese ipconfig labels are matched, so the parsing
                    // works under either system language.
                    if (line.StartsWith("Physical Address") || line.StartsWith("物理地址"))
                    {
                        // The value after the first colon is kept; for example "Physical Address.
                        // . . : 00-1A-2B-3C-4D-5E" yields "00-1A-2B-3C-4D-5E".
                        macList.Add(line.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1].Trim());
                    }
                }

                line = reader.ReadLine();
            }
            p.WaitForExit();
            p.Close();
            reader.Close();

            return macList;
        }

        /// <summary>
        /// [采用WMI获取对应网卡Mac地址]
        /// </summary>
        public static List<string> GetMacByWMI()
        {
            List<string> _macAddress = new List<string>();
            try
            {
                string MoAddress = "";

                ManagementClass mc;
                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc2 = mc.GetInstances();
                foreach (ManagementObject mo in moc2)
                {
                    // Only adapters with IP enabled are listed, which skips most virtual and
                    // disconnected entries.
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        MoAddress=mo["MacAddress"].ToString();
                        _macAddress.Add(MoAddress);
                    }
                }
                moc2 = null;
                mc = null;
            }
            catch
            {

            }
            // Any WMI failure is swallowed, so the result may be empty or hold only the adapters
            // read before the error.
            return _macAddress;
        }
    }
}
