/*
 * Stand-in for the ID card reader's SDK (CVRSDK over the reader's native library), a device that
 * can't be had here. The reader answers on USB port 1001. A card lies on the reader while the text
 * file card.txt stands beside the program: one field a line, in UTF-8, in this order: name, sex,
 * nation, birthday, address, number, department, start date, end date, SAM id. The Get* calls
 * hand the fields of the card last read over in GB2312, and CVR_Read_Content draws the photo of
 * each new card into Packages resoure/CRV100UC/zp.bmp beside the program.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace MsgAuthentication.helper
{
    public static class CVRSDK
    {
        private const int UsbPort = 1001;
        private static bool opened;
        private static string[] card = new string[10];

        private static string BaseDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        private static string CardFile
        {
            get { return Path.Combine(BaseDir, "card.txt"); }
        }

        public static int CVR_InitComm(int port)
        {
            opened = port == UsbPort;
            return opened ? 1 : 0;
        }

        public static int CVR_CloseComm()
        {
            opened = false;
            return 1;
        }

        /// <summary>
        /// 寻卡：有卡返回1
        /// </summary>
        public static int CVR_Authenticate()
        {
            return opened && File.Exists(CardFile) ? 1 : 0;
        }

        /// <summary>
        /// 读卡：读出各字段并写出照片，成功返回1
        /// </summary>
        public static int CVR_Read_Content(int active)
        {
            if (CVR_Authenticate() != 1)
                return 0;
            var lines = File.ReadAllLines(CardFile, Encoding.UTF8);
            if (lines.Length < card.Length)
                return 0;
            var photoDir = Path.Combine(BaseDir, "Packages resoure", "CRV100UC");
            if (string.Join("\n", lines) == string.Join("\n", card) && File.Exists(Path.Combine(photoDir, "zp.bmp")))
                return 1;
            card = lines;
            Directory.CreateDirectory(photoDir);
            using (var photo = new Bitmap(102, 126))
            using (var g = Graphics.FromImage(photo))
            using (var font = new Font(FontFamily.GenericSansSerif, 9))
            using (var file = File.Create(Path.Combine(photoDir, "zp.bmp")))
            {
                g.Clear(Color.LightSkyBlue);
                g.DrawString(card[0], font, Brushes.Black, 4, 50);
                photo.Save(file, ImageFormat.Bmp);
            }
            return 1;
        }

        public static int GetPeopleName(ref byte strTmp, ref int strLen) { return Fill(0, ref strTmp, ref strLen); }

        public static int GetPeopleSex(ref byte strTmp, ref int strLen) { return Fill(1, ref strTmp, ref strLen); }

        public static int GetPeopleNation(ref byte strTmp, ref int strLen) { return Fill(2, ref strTmp, ref strLen); }

        public static int GetPeopleBirthday(ref byte strTmp, ref int strLen) { return Fill(3, ref strTmp, ref strLen); }

        public static int GetPeopleAddress(ref byte strTmp, ref int strLen) { return Fill(4, ref strTmp, ref strLen); }

        public static int GetPeopleIDCode(ref byte strTmp, ref int strLen) { return Fill(5, ref strTmp, ref strLen); }

        public static int GetDepartment(ref byte strTmp, ref int strLen) { return Fill(6, ref strTmp, ref strLen); }

        public static int GetStartDate(ref byte strTmp, ref int strLen) { return Fill(7, ref strTmp, ref strLen); }

        public static int GetEndDate(ref byte strTmp, ref int strLen) { return Fill(8, ref strTmp, ref strLen); }

        public static int CVR_GetSAMID(ref byte strTmp)
        {
            int len = 64;
            return Fill(9, ref strTmp, ref len);
        }

        /// <summary>
        /// 把字段按GB2312写入调用方的缓冲区，至多strLen字节，strLen改为写入的字节数
        /// </summary>
        private static unsafe int Fill(int field, ref byte strTmp, ref int strLen)
        {
            var bytes = Encoding.GetEncoding("GB2312").GetBytes(card[field] ?? string.Empty);
            int len = Math.Min(bytes.Length, strLen);
            fixed (byte* buffer = &strTmp)
                for (int i = 0; i < len; i++)
                    buffer[i] = bytes[i];
            strLen = len;
            return 1;
        }
    }
}
