/*
 * Uses BouncyCastle to parse an RSA public key given as Base64 DER SubjectPublicKeyInfo and
 * rewrites it as the RSAKeyValue XML that RSACryptoServiceProvider.FromXmlString reads. Modulus
 * and exponent are written as unsigned big-endian bytes in Base64, and a key that is not RSA fails
 * the cast.
 */
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using System;

namespace MsgAuthentication.helper
{
    public class RSAUtil_New
    {
        /// <summary>
        /// RSA公钥格式转换，java->.net
        /// </summary>
        /// <param name="publicKey">java生成的公钥（base64的X.509 SubjectPublicKeyInfo）</param>
        /// <returns>.net的XML公钥</returns>
        public static string RSAPublicKeyJava2DotNet(string publicKey)
        {
            RsaKeyParameters publicKeyParam = (RsaKeyParameters)PublicKeyFactory.CreateKey(Convert.FromBase64String(publicKey));
            return string.Format("<RSAKeyValue><Modulus>{0}</Modulus><Exponent>{1}</Exponent></RSAKeyValue>",
                Convert.ToBase64String(publicKeyParam.Modulus.ToByteArrayUnsigned()),
                Convert.ToBase64String(publicKeyParam.Exponent.ToByteArrayUnsigned()));
        }
    }
}
