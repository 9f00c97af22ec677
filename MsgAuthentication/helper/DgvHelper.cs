/*
 * Gathers helpers of two kinds. One kind builds DataGridViewDisableButtonColumn button columns,
 * either adding them straight to a grid or returning them for the caller to add. The other kind is
 * a set of static string routines: MD5 hex digests of text, of a file, or of text with a salt from
 * the excelSalt app setting; a secret that mixes an account into an MD5 digest; and TripleDES
 * encryption to and from Base64. The static methods share no state, and each call builds its own
 * provider from its arguments.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MsgAuthentication.helper
{
  public  class DgvHelper
    {
        /// <summary>
        /// Empty cells in this column show bt_text as the caption, because the disable-button cell
        /// paints NullValue for empty values; tag is only stored on the column for the caller's
        /// use.
        /// </summary>
        public void AddDisableButtonToDgv(string name, string headerText, string bt_text, DataGridView dgv, Boolean enabledValue,object tag)
        {
            DataGridViewDisableButtonColumn columns = new DataGridViewDisableButtonColumn(enabledValue);
            columns.Name = name;
            columns.HeaderText = headerText;
            columns.DefaultCellStyle.NullValue = bt_text;
            columns.Tag = tag;
            //此部分是自定义列模板特有的
            columns.CellTemplate = new DataGridViewDisableButtonCell()
            {
                Enabled = enabledValue
            };
            dgv.Columns.Add(columns);
        }

        /// <summary>
        /// Sets up the column the same way but without a Tag and without adding it to any grid; the
        /// caller adds the returned column.
        /// </summary>
        public DataGridViewDisableButtonColumn  AddDisableButtonToDgv(string name, string headerText, string bt_text, Boolean enabledValue)
        {
            DataGridViewDisableButtonColumn columns = new DataGridViewDisableButtonColumn(enabledValue);
            columns.Name = name;
            columns.HeaderText = headerText;
            columns.DefaultCellStyle.NullValue = bt_text;
            return columns;
        }
        /// <summary>
        /// 将字符串转换为md5字符串
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static string GenerateComplexSecret(string account, string md5Secret)
        {
            // The secret is first replaced by its 32-character lowercase hex MD5, and the account
            // characters are then spliced into that digest.
            md5Secret= GetMD5(md5Secret);
            char[] charArray = account.ToCharArray();
            for (int i = 0; i < charArray.Length; i++)
            {
                char charInfo = charArray[i];
                // Character i of the account is inserted so that it becomes character i*5 (counted
                // from 1) of the string, which grows by one each step; at i=0 it goes in front.
                // For account "ab": 'a' goes in front (length 33), then pyValue is 5, so 'b'
                // follows the first four characters.
                int pyValue = i * 5;
                // The position is reduced only when it exceeds the current length. A position
                // equal to the length is kept, and the character goes in before the last one; an
                // exact multiple of the length wraps to 0 and the character goes in front. An
                // empty account returns the bare digest.
                if (pyValue > md5Secret.Length)
                {
                    pyValue = pyValue % md5Secret.Length;
                }
                string splitStr1 = "";
                string splitStr2 = "";
                if (pyValue == 0)//首位插入
                {
                    md5Secret = charInfo.ToString() + md5Secret;
                }
                else
                {
                    splitStr1 = md5Secret.Substring(0, pyValue - 1);
                    splitStr2 = md5Secret.Substring(pyValue - 1);
                    md5Secret = splitStr1 + charInfo.ToString() + splitStr2;
                }
            }
            return md5Secret;
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="sDataIn">要加密的字串</param>
        /// <returns>加密后的字串</returns>
        public static string GetMD5(string sDataIn)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bytValue = System.Text.Encoding.UTF8.GetBytes(sDataIn);
            byte[] bytHash = md5.ComputeHash(bytValue);
            md5.Clear();
            string sTemp = "";
            for (int i = 0; i < bytHash.Length; i++)
            {
                // ToString("X") gives uppercase hex with no leading zero for values under 16, so
                // PadLeft restores two digits per byte before the whole string is lowered, which
                // always yields 32 characters.
                sTemp += bytHash[i].ToString("X").PadLeft(2, '0');
            }
            return sTemp.ToLower();
        }

        public static string GetFileMD5(string fileName)
        {
            try
            {
                // Any failure, such as a missing file, is rethrown below as a plain Exception that
                // carries only the message text.
                System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // "x2" gives lowercase two-digit hex, so the result has the same form as
                    // GetMD5's.
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("GetMD5HashFromFile() fail, error:" + ex.Message);
            }
        }

        /// <summary>
        /// MD5带盐值字符串加密
        /// </summary>
        /// <param name="sDataIn"></param>
        /// <returns></returns>
        public static string GetMD5AddSalt(string sDataIn)
        {
            // The salt goes after the text before hashing. If excelSalt is missing from the
            // config, GetSalt throws a NullReferenceException on ToString.
            sDataIn = sDataIn + GetSalt();
            return GetMD5(sDataIn);
        }

        public static string GetSalt()
        {
            return System.Configuration.ConfigurationManager.AppSettings["excelSalt"].ToString();
        }


        /// <summary>
        /// 3DES加密
        /// </summary>
        /// <param name="originalValue">原始数据</param>
        /// <param name="key">密钥</param>
        /// <param name="IV">初始化向量</param>
        /// <returns>密文</returns>
        public static string DESEncrypt(string originalValue, string key, string IV)
        {
            System.Security.Cryptography.SymmetricAlgorithm algorithm = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            // TripleDES needs a 16- or 24-byte key and an 8-byte IV, so key and IV must encode in
            // UTF-8 to exactly those lengths; otherwise setting them throws a
            // CryptographicException. The provider's defaults, CBC with PKCS7 padding, apply here
            // and in DESDecrypt, so both sides must use the same key and IV.
            algorithm.Key = Encoding.UTF8.GetBytes(key);
            algorithm.IV = Encoding.UTF8.GetBytes(IV);

            System.Security.Cryptography.ICryptoTransform encryptor = algorithm.CreateEncryptor();

            byte[] dataIn = Encoding.UTF8.GetBytes(originalValue);
            System.IO.MemoryStream mstream = new System.IO.MemoryStream();
            System.Security.Cryptography.CryptoStream cstream = new System.Security.Cryptography.CryptoStream(mstream, encryptor, System.Security.Cryptography.CryptoStreamMode.Write);
            cstream.Write(dataIn, 0, dataIn.Length);

            // FlushFinalBlock writes the last padded block; without it the output would lack that
            // block. MemoryStream.ToArray still works after Close.
            cstream.FlushFinalBlock();
            cstream.Close();
            return Convert.ToBase64String(mstream.ToArray());
        }
        /// <summary>
        /// 3DES解密
        /// </summary>
        /// <param name="data">密文</param>
        /// <param name="key">密钥</param>
        /// <param name="IV">初始化向量</param>
        /// <returns>原始数据</returns>
        public static string DESDecrypt(string data, string key, string IV)
        {
            System.Security.Cryptography.SymmetricAlgorithm algorithm = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            algorithm.Key = Encoding.UTF8.GetBytes(key);
            algorithm.IV = Encoding.UTF8.GetBytes(IV);

            System.Security.Cryptography.ICryptoTransform decryptor = algorithm.CreateDecryptor(algorithm.Key, algorithm.IV);

            // data must be Base64 as DESEncrypt returns it, or FromBase64String throws a
            // FormatException. A wrong key or IV usually fails the padding check at
            // FlushFinalBlock with a CryptographicException.
            byte[] dataIn = Convert.FromBase64String(data);
            System.IO.MemoryStream mstream = new System.IO.MemoryStream();
            System.Security.Cryptography.CryptoStream cstream = new System.Security.Cryptography.CryptoStream(mstream, decryptor, System.Security.Cryptography.CryptoStreamMode.Write);
            cstream.Write(dataIn, 0, dataIn.Length);
            cstream.FlushFinalBlock();
            cstream.Close();
            return Encoding.UTF8.GetString(mstream.ToArray());
        }

    }
}
