/*
 * Wraps RSACryptoServiceProvider for three jobs: encrypting and decrypting short strings, creating
 * key pairs, and signing or checking MD5 digests. Every method builds a fresh provider inside a
 * using block and loads a key into it. The only key material shared between calls is the two
 * static XML strings read by the static RSAEncrypt(string) and RSADecrypt(string) overloads.
 * Callers must pair methods that agree on key format (CSP blob or XML) and on text encoding
 * (UTF-16, UTF-8 or the system default), or decryption yields wrong text or throws. The signing
 * path is GetHash, then SignatureFormatter with a private XML key, then SignatureDeformatter with
 * the matching public XML key.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Web;

namespace MsgAuthentication.helper
{
    public class RSAUtil
    {
        //私钥
        private static string xmlPrivateKey = @"<RSA_PRIVATE_KEY_XML>";

        //公钥
        private static string xmlPublicKey = @"<RSAKeyValue><Modulus>0ZPrICeRTnhAyW1u3kV208i9VZ4EYTLMylf/Yd45Jie3Fn7RgQHTfn5R3MnonmeknaIIOgIz+qmxwfrT8IbDjcsHhPVi76CgZebOMx8232KeouDKtGi35ESfALjeGHGsRgNvPkrY8190bxy6/KKbPNtiZhSFQmkTzFt2PHBlLYgtldtmMnif5UrpvpNu4QhKtOiKN5y19YTSrob8WALH/6jOHq6ChuMuMdq7l6cMHilM7A92qDWpc+uZ2CnCZHcMHuBJioi3lWX6Edc1hDJ2aWzCiwUZ/YbbUL/nQQodJ6jUDThg8uHu42N6cR0d5XW/OiFkGpDKrPHmAklsCZAeVQ==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// RSA加密
        /// rgs:str_Plain_Text为原文
        /// </summary>
        public string RSA_Encrypt(string str_Plain_Text)
        {
            // Text is turned into UTF-16 bytes, two bytes per character, and RSA_Decrypt decodes
            // with the same encoding. With PKCS#1 v1.5, a k-byte modulus fits at most k − 11 bytes
            // of input. A null argument throws here, outside the try, instead of returning null.
            UnicodeEncoding ByteConverter = new UnicodeEncoding();
            byte[] PlainText = ByteConverter.GetBytes(str_Plain_Text);

            // Only CryptographicException, for example from input longer than the padding limit,
            // is turned into a null result, so callers must check for null.
            try
            {
                //实例化Rsa对象
                using (RSACryptoServiceProvider RSACSP = new RSACryptoServiceProvider())
                {
                    //导入公钥   
                    RSACSP.FromXmlString(xmlPublicKey);

                    //加密
                    byte[] str_Encrypt = RSACSP.Encrypt(PlainText, false);  //参数false 使用 PKCS#1 v1.5 padding，参数true 使用OAEP padding (只用于 >= XP)
                    string str_EncryptText = Convert.ToBase64String(str_Encrypt);

                    return str_EncryptText;
                }
            }
            catch (CryptographicException cryptEx)
            {
                // The failure is written to the console only; the caller sees just the null.
                Console.WriteLine(cryptEx.Message);
                return null;
            }
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="str_Plain_Text">要加密的字供串</param>
        /// <param name="str_Public_Key">公钥 私要加密这儿传出去</param>
        /// <param name="str_Private_Key">私钥需要解密的那边</param>
        /// <returns></returns>
        public string RSA_Encrypt(string str_Plain_Text, out string str_Public_Key, out string str_Private_Key)
        {
            // Both outs get empty strings first because an out parameter must be assigned on every
            // path, including the catch that returns null.
            str_Public_Key = "";
            str_Private_Key = "";
            // Like the one-argument overload, this encodes as UTF-16. With the provider's default
            // 1024-bit key (128-byte modulus) the limit is 128 − 11 = 117 bytes, so at most 58
            // characters fit. A longer string makes Encrypt throw, and the method returns null
            // while the key outs already hold the exported pair.
            UnicodeEncoding ByteConverter = new UnicodeEncoding();
            byte[] PlainText = ByteConverter.GetBytes(str_Plain_Text);
            // Constructing the provider without importing a key makes it generate a new pair. Each
            // call therefore returns a different pair, and the cipher text opens only with the
            // private blob returned by this same call.
            try
            {
                //实例化Rsa对象并生成密钥
                using (RSACryptoServiceProvider RSACSP = new RSACryptoServiceProvider())
                {

                    //导出公钥私钥
                    str_Public_Key = Convert.ToBase64String(RSACSP.ExportCspBlob(false)); //参数为false导出化公钥
                    // Keys go out as Base64 CSP blobs, not XML. The private blob also carries the
                    // public parameters, and RSA_Decrypt accepts only this blob form.
                    str_Private_Key = Convert.ToBase64String(RSACSP.ExportCspBlob(true)); //参数为true导出化私钥

                    //加密
                    byte[] str_Encrypt = RSACSP.Encrypt(PlainText, false); //参数false 使用 PKCS#1 v1.5 padding，参数true 使用OAEP padding (只用于 >= XP)
                    str_Public_Key = Convert.ToBase64String(RSACSP.ExportCspBlob(false));
                    str_Private_Key = Convert.ToBase64String(RSACSP.ExportCspBlob(true));
                    string str_EncryptText = Convert.ToBase64String(str_Encrypt);

                    return str_EncryptText;
                }
            }
            catch (CryptographicException cryptEx)
            {
                Console.WriteLine(cryptEx.Message);
                return null;
            }
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="str_Cypher_Text">需要解密的字符串</param>
        /// <param name="str_Private_Key">私钥</param>
        public string RSA_Decrypt(string str_Cypher_Text, string str_Private_Key)
        {
            //解密
            byte[] str_Decrypt = Convert.FromBase64String(str_Cypher_Text);
            // Base64 decoding of the cipher text happens before this try, so malformed input
            // throws FormatException to the caller. A malformed Base64 key inside the try also
            // escapes, because only CryptographicException is caught.
            try
            {
                //实例化Rsa对象
                using (RSACryptoServiceProvider RSACSP = new RSACryptoServiceProvider())
                {
                    byte[] PrivateKeyInfo = Convert.FromBase64String(str_Private_Key);
                    // Expects the Base64 CSP blob from the three-argument RSA_Encrypt; an XML key
                    // string is not accepted here.
                    RSACSP.ImportCspBlob(PrivateKeyInfo);

                    // Decrypt throws CryptographicException when the key does not match or the
                    // padding check fails, and the catch turns that into null.
                    byte[] PlainText = RSACSP.Decrypt(str_Decrypt, false); //参数false 使用 PKCS#1 v1.5 padding，参数true 使用OAEP padding (只用于 >= XP)
                    UnicodeEncoding ByteConverter = new UnicodeEncoding();
                    // UTF-16 decoding mirrors the encoding used by both RSA_Encrypt overloads.
                    string str_Decrypt_Text = ByteConverter.GetString(PlainText);

                    return str_Decrypt_Text;
                }
            }
            catch (CryptographicException cryptEx)
            {
                // Unlike the encrypt methods, this prints the full exception text, including the
                // stack trace.
                Console.WriteLine(cryptEx.ToString());
                return null;
            }

        }

        /// <summary>
        /// 生成公钥和密钥
        /// </summary>
        public void RSAKey(out string xmlKeys, out string xmlPublicKey)
        {
            try
            {
                // A new provider generates a fresh pair. ToXmlString(true) gives the full private
                // key, which also contains the modulus and exponent; ToXmlString(false) gives only
                // the public part. These XML strings are the form the FromXmlString-based methods
                // in this class accept.
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    xmlKeys = rsa.ToXmlString(true);
                    xmlPublicKey = rsa.ToXmlString(false);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// RSA公钥加密(string的重载)
        /// </summary>
        /// <param name="encryptString">待加密字符串</param>
        /// <param name="publicKey">公钥</param>
        /// <returns>加密之后的base64字符串</returns>
        public static string RSAEncrypt(string encryptString, string publicKey)
        {
            try
            {
                // The incoming key is passed through RSAUtil_New.RSAPublicKeyJava2DotNet, and its
                // result goes to FromXmlString, so that result must be an XML key string. This
                // local hides the static field, so the built-in key is not used here.
                string xmlPublicKey = RSAUtil_New.RSAPublicKeyJava2DotNet(publicKey);

                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(xmlPublicKey);
                    // Encoding.Default depends on the platform: the system ANSI code page on .NET
                    // Framework, UTF-8 on .NET Core. For non-ASCII text, the receiver must decode
                    // with the same encoding.
                    byte[] result = System.Text.Encoding.Default.GetBytes(encryptString);
                    byte[] encryptedResult = rsa.Encrypt(result, false);//false使用 PKCS#1 v1.5 padding

                    string resultString = Convert.ToBase64String(encryptedResult);
                    return resultString;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// RSA公钥加密(string的重载)
        /// 用于远程登录
        /// </summary>
        /// <param name="encryptString">待加密字符串</param>
        /// <param name="publicKey">公钥</param>
        /// <returns>经过UrlEncode的加密之后的base64字符串</returns>
        public static string RSAEncrypt_UrlEncode(string encryptString, string publicKey)
        {
            try
            {
                // Same key conversion and encryption as RSAEncrypt(string, string); only the final
                // URL encoding differs.
                string xmlPublicKey = RSAUtil_New.RSAPublicKeyJava2DotNet(publicKey);

                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(xmlPublicKey);
                    byte[] result = System.Text.Encoding.Default.GetBytes(encryptString);
                    byte[] encryptedResult = rsa.Encrypt(result, false);//false使用 PKCS#1 v1.5 padding

                    string resultString = Convert.ToBase64String(encryptedResult);
                    // Base64 can contain '+', '/' and '=', which a query string would alter.
                    // UrlEncode turns them into %2B, %2F and %3D, so the receiver must URL-decode
                    // before Base64-decoding.
                    return System.Net.WebUtility.UrlEncode(resultString);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// RSA公钥加密(string的重载)
        /// </summary>
        /// <param name="encryptString">待加密字符串</param>
        /// <returns>加密之后的base64字符串</returns>
        public static string RSAEncrypt(string encryptString)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    // Uses the built-in public key field. Its output is meant for the static
                    // RSADecrypt(string), which loads the private key field.
                    rsa.FromXmlString(xmlPublicKey);
                    // UTF-8 here, unlike the UTF-16 of RSA_Encrypt, so decrypting with a method
                    // that assumes the other encoding gives wrong characters.
                    byte[] result = System.Text.Encoding.UTF8.GetBytes(encryptString);
                    byte[] encryptedResult = rsa.Encrypt(result, false);//false使用 PKCS#1 v1.5 padding

                    string resultString = Convert.ToBase64String(encryptedResult);
                    return resultString;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// RSA公钥加密
        /// </summary>
        /// <param name="xmlPublicKey">公钥</param>
        /// <param name="EncryptString">待加密字节数组</param>
        /// <returns>加密之后的base64字符串</returns>
        public string RSAEncrypt(string xmlPublicKey, byte[] EncryptString)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    // Takes an XML public key, such as the second output of RSAKey, and encrypts
                    // the caller's bytes with no text-encoding step. The instance
                    // RSADecrypt(string, byte[]) decodes the result as UTF-16, so a text round
                    // trip needs UTF-16 bytes here.
                    rsa.FromXmlString(xmlPublicKey);

                    byte[] result = rsa.Encrypt(EncryptString, false);

                    string resultString = Convert.ToBase64String(result);
                    return resultString;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// RSA私钥解密(string的重载)
        /// </summary>
        /// <param name="decryptString">待解密的字符串</param>
        /// <returns>解密后的字符串</returns>
        public static string RSADecrypt(string decryptString)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    // Loads the static private key. Input must be Base64 of cipher text made with
                    // the matching public key, such as the output of the static
                    // RSAEncrypt(string).
                    rsa.FromXmlString(xmlPrivateKey);

                    byte[] result = Convert.FromBase64String(decryptString);
                    byte[] decryptedResult = rsa.Decrypt(result, false);//false使用 PKCS#1 v1.5 padding

                    // UTF-8 decoding matches the static RSAEncrypt(string).
                    string resultString = System.Text.Encoding.UTF8.GetString(decryptedResult);
                    return resultString;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// RSA私钥解密
        /// </summary>
        /// <param name="xmlPrivateKey">私钥</param>
        /// <param name="DecryptString">待解密的字节数组</param>
        /// <returns>解密后的字符串</returns>
        public string RSADecrypt(string xmlPrivateKey, byte[] DecryptString)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {

                    // Needs an XML key that includes the private parameters, such as the first
                    // output of RSAKey; a public-only key cannot decrypt.
                    rsa.FromXmlString(xmlPrivateKey);

                    // Input is raw cipher bytes, not Base64, so Base64 output from
                    // RSAEncrypt(string, byte[]) must be decoded by the caller first.
                    byte[] result = rsa.Decrypt(DecryptString, false);

                    string resultString = new UnicodeEncoding().GetString(result);
                    return resultString;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5哈希处理(方法重载一)
        /// </summary>
        /// <param name="strSource">被处理的字符串</param>
        /// <param name="HashData">返回的哈希值</param>
        /// <returns></returns>
        public bool GetHash(string strSource, ref byte[] HashData)
        {
            try
            {
                // MD5 yields a 16-byte digest. That digest is what SignatureFormatter expects,
                // since it signs a ready hash and does not hash again.
                HashAlgorithm hash = HashAlgorithm.Create("MD5");
                // Text is encoded as GB2312 before hashing, so a verifier must hash the same text
                // with the same encoding to get an equal digest. Characters the code page cannot
                // represent are replaced by a fallback character, so such strings can hash alike.
                byte[] buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strSource);

                HashData = hash.ComputeHash(buffer);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5哈希处理(方法重载二)
        /// </summary>
        /// <param name="strSource">被处理的字符串</param>
        /// <param name="strHashData">返回的base64哈希值</param>
        /// <returns></returns>
        public bool GetHash(string strSource, ref string strHashData)
        {
            try
            {
                HashAlgorithm hash = HashAlgorithm.Create("MD5");
                byte[] buffer = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strSource);
                byte[] HashData = hash.ComputeHash(buffer);

                // Same digest as the byte[] overload, returned as Base64 (24 characters for 16
                // bytes). This is the form the string-hash overloads of SignatureFormatter and
                // SignatureDeformatter decode.
                strHashData = Convert.ToBase64String(HashData);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5哈希处理(方法重载三)
        /// </summary>
        /// <param name="objFile">被处理的文件流</param>
        /// <param name="HashData">返回的哈希值</param>
        /// <returns></returns>
        public bool GetHash(FileStream objFile, ref byte[] HashData)
        {
            try
            {
                HashAlgorithm hash = HashAlgorithm.Create("MD5");
                // Hashes from the stream's current position to its end.
                HashData = hash.ComputeHash(objFile);
                // Closes the caller's stream on success, so it cannot be read afterwards. If
                // hashing throws, the stream is left open.
                objFile.Close();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5哈希处理(方法重载四)
        /// </summary>
        /// <param name="objFile">被处理的文件流</param>
        /// <param name="strHashData">返回的base64哈希值</param>
        /// <returns></returns>
        public bool GetHash(FileStream objFile, ref string strHashData)
        {
            try
            {
                HashAlgorithm hash = HashAlgorithm.Create("MD5");
                byte[] HashData = hash.ComputeHash(objFile);
                // Closes the caller's stream as the byte[] overload does.
                objFile.Close();

                strHashData = Convert.ToBase64String(HashData);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5签名格式化(方法重载一)
        /// </summary>
        /// <param name="strKeyPrivate">私钥</param>
        /// <param name="HashbyteSignature">哈希值</param>
        /// <param name="EncryptedSignatureData">返回的签名</param>
        /// <returns></returns>
        public bool SignatureFormatter(string strKeyPrivate, byte[] HashbyteSignature, ref byte[] EncryptedSignatureData)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {

                    // The XML key must include private parameters. A public-only key loads but
                    // cannot produce a signature.
                    rsa.FromXmlString(strKeyPrivate);

                    RSAPKCS1SignatureFormatter RSAFormatter = new RSAPKCS1SignatureFormatter(rsa);
                    // Naming MD5 makes the formatter put the MD5 algorithm identifier into the
                    // PKCS#1 signature and expect a 16-byte hash. The deformatter must name the
                    // same algorithm, or verification fails.
                    RSAFormatter.SetHashAlgorithm("MD5");

                    //执行签名
                    EncryptedSignatureData = RSAFormatter.CreateSignature(HashbyteSignature);
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5签名格式化(方法重载二)
        /// </summary>
        /// <param name="strKeyPrivate">私钥</param>
        /// <param name="HashbyteSignature">哈希值</param>
        /// <param name="strEncryptedSignatureData">返回的base64签名</param>
        /// <returns></returns>
        public bool SignatureFormatter(string strKeyPrivate, byte[] HashbyteSignature, ref string strEncryptedSignatureData)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(strKeyPrivate);

                    RSAPKCS1SignatureFormatter RSAFormatter = new RSAPKCS1SignatureFormatter(rsa);
                    RSAFormatter.SetHashAlgorithm("MD5");

                    //执行签名
                    byte[] EncryptedSignatureData = RSAFormatter.CreateSignature(HashbyteSignature);
                    // The signature length equals the modulus size, for example 128 bytes for a
                    // 1024-bit key, which is 172 Base64 characters.
                    strEncryptedSignatureData = Convert.ToBase64String(EncryptedSignatureData);
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5签名格式化(方法重载三)
        /// </summary>
        /// <param name="strKeyPrivate">私钥</param>
        /// <param name="strHashbyteSignature">base64哈希值</param>
        /// <param name="EncryptedSignatureData">返回的签名</param>
        /// <returns></returns>
        public bool SignatureFormatter(string strKeyPrivate, string strHashbyteSignature, ref byte[] EncryptedSignatureData)
        {
            try
            {
                // The hash arrives as Base64, such as from the string GetHash overloads. Malformed
                // Base64 throws FormatException before any key is loaded.
                byte[] HashbyteSignature = Convert.FromBase64String(strHashbyteSignature);
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(strKeyPrivate);

                    RSAPKCS1SignatureFormatter RSAFormatter = new RSAPKCS1SignatureFormatter(rsa);
                    RSAFormatter.SetHashAlgorithm("MD5");

                    //执行签名
                    EncryptedSignatureData = RSAFormatter.CreateSignature(HashbyteSignature);
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5签名格式化(方法重载四)
        /// </summary>
        /// <param name="strKeyPrivate">私钥</param>
        /// <param name="strHashbyteSignature">base64哈希值</param>
        /// <param name="strEncryptedSignatureData">返回的base64签名</param>
        /// <returns></returns>
        public bool SignatureFormatter(string strKeyPrivate, string strHashbyteSignature, ref string strEncryptedSignatureData)
        {
            try
            {
                // Same flow as the previous overload, with the signature also returned as Base64.
                byte[] HashbyteSignature = Convert.FromBase64String(strHashbyteSignature);
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(strKeyPrivate);

                    RSAPKCS1SignatureFormatter RSAFormatter = new RSAPKCS1SignatureFormatter(rsa);
                    RSAFormatter.SetHashAlgorithm("MD5");

                    //执行签名
                    byte[] EncryptedSignatureData = RSAFormatter.CreateSignature(HashbyteSignature); ;
                    strEncryptedSignatureData = Convert.ToBase64String(EncryptedSignatureData);
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5数字签名验证(方法重载一)
        /// </summary>
        /// <param name="strKeyPublic">公钥</param>
        /// <param name="HashbyteDeformatter">哈希值</param>
        /// <param name="DeformatterData">签名</param>
        /// <returns></returns>
        public bool SignatureDeformatter(string strKeyPublic, byte[] HashbyteDeformatter, byte[] DeformatterData)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    // Only the public parameters are needed; a private XML key also works, since
                    // it contains them.
                    rsa.FromXmlString(strKeyPublic);

                    RSAPKCS1SignatureDeformatter RSADeformatter = new RSAPKCS1SignatureDeformatter(rsa);
                    // VerifySignature returns false, rather than throwing, when the signature does
                    // not match the hash. Errors such as a malformed key still surface as
                    // exceptions.
                    RSADeformatter.SetHashAlgorithm("MD5");

                    //验证签名
                    if (RSADeformatter.VerifySignature(HashbyteDeformatter, DeformatterData))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5数字签名验证(方法重载二)
        /// </summary>
        /// <param name="strKeyPublic">公钥</param>
        /// <param name="strHashbyteDeformatter">base64哈希值</param>
        /// <param name="DeformatterData">签名</param>
        /// <returns></returns>
        public bool SignatureDeformatter(string strKeyPublic, string strHashbyteDeformatter, byte[] DeformatterData)
        {
            try
            {
                // Only the hash is Base64 here; the signature stays raw bytes.
                byte[] HashbyteDeformatter = Convert.FromBase64String(strHashbyteDeformatter);
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(strKeyPublic);

                    RSAPKCS1SignatureDeformatter RSADeformatter = new RSAPKCS1SignatureDeformatter(rsa);
                    RSADeformatter.SetHashAlgorithm("MD5");

                    //验证签名
                    if (RSADeformatter.VerifySignature(HashbyteDeformatter, DeformatterData))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5数字签名验证(方法重载三)
        /// </summary>
        /// <param name="strKeyPublic">公钥</param>
        /// <param name="HashbyteDeformatter">哈希值</param>
        /// <param name="strDeformatterData">base64签名</param>
        /// <returns></returns>
        public bool SignatureDeformatter(string strKeyPublic, byte[] HashbyteDeformatter, string strDeformatterData)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(strKeyPublic);
                    RSAPKCS1SignatureDeformatter RSADeformatter = new RSAPKCS1SignatureDeformatter(rsa);
                    RSADeformatter.SetHashAlgorithm("MD5");

                    // Only the signature is Base64 here; the hash is raw bytes, as returned by the
                    // byte[] GetHash overloads.
                    byte[] DeformatterData = Convert.FromBase64String(strDeformatterData);

                    //验证签名
                    if (RSADeformatter.VerifySignature(HashbyteDeformatter, DeformatterData))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// MD5数字签名验证(方法重载四)
        /// </summary>
        /// <param name="strKeyPublic">公钥</param>
        /// <param name="strHashbyteDeformatter">base64哈希值</param>
        /// <param name="strDeformatterData">base64签名</param>
        /// <returns></returns>
        public bool SignatureDeformatter(string strKeyPublic, string strHashbyteDeformatter, string strDeformatterData)
        {
            try
            {
                // Both hash and signature arrive as Base64, matching the string outputs of GetHash
                // and SignatureFormatter.
                byte[] HashbyteDeformatter = Convert.FromBase64String(strHashbyteDeformatter);
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(strKeyPublic);
                    RSAPKCS1SignatureDeformatter RSADeformatter = new RSAPKCS1SignatureDeformatter(rsa);
                    RSADeformatter.SetHashAlgorithm("MD5");

                    byte[] DeformatterData = Convert.FromBase64String(strDeformatterData);

                    //验证签名
                    if (RSADeformatter.VerifySignature(HashbyteDeformatter, DeformatterData))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
