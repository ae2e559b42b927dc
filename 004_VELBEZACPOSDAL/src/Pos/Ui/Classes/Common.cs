namespace Pos.Ui.Classes
{
    using System;
    using System.Security.Cryptography;
    using Org.BouncyCastle.Crypto;
    using Org.BouncyCastle.Crypto.Parameters;
    using Org.BouncyCastle.Security;
    using System.Text;
    public class Common
    {
        public static DateTime FYFromDate;
        public static DateTime FYToDate;
        public const string MessageTitle = "POS Message";

        public static string EncryptAsymmetric(string data, string key)
        {

            var rsaPublicKey = System.Convert.FromBase64String(key);
            AsymmetricKeyParameter asymmetricKeyParameter = PublicKeyFactory.CreateKey(rsaPublicKey);
            RsaKeyParameters rsaKeyParameters = (RsaKeyParameters)asymmetricKeyParameter;
            RSAParameters rsaParameters = new RSAParameters();
            rsaParameters.Modulus = rsaKeyParameters.Modulus.ToByteArrayUnsigned();
            rsaParameters.Exponent = rsaKeyParameters.Exponent.ToByteArrayUnsigned();
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(rsaParameters);
            byte[] Data = Encoding.UTF8.GetBytes(data);
            var enc = rsa.Encrypt(Data, false);
            var s = System.Convert.ToBase64String(enc);
            return s.Trim();
        }

        public static byte[] generateAppKey()
        {
            var myAes = Aes.Create();
            return myAes.Key;
        }

        public static string Encrypt(byte[] data, string key)
        {
            var rsaPublicKey = System.Convert.FromBase64String(key);
            AsymmetricKeyParameter asymmetricKeyParameter = PublicKeyFactory.CreateKey(rsaPublicKey);
            RsaKeyParameters rsaKeyParameters = (RsaKeyParameters)asymmetricKeyParameter;
            RSAParameters rsaParameters = new RSAParameters();
            rsaParameters.Modulus = rsaKeyParameters.Modulus.ToByteArrayUnsigned();
            rsaParameters.Exponent = rsaKeyParameters.Exponent.ToByteArrayUnsigned();
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(rsaParameters);
            byte[] Data = data;
            var enc = rsa.Encrypt(Data, false);
            var s = System.Convert.ToBase64String(enc);
            return s.Trim();
        }

        public static string EncryptBySymmetricKey(string text, string sek)
        {
            try
            {
                byte[] plainText = System.Convert.FromBase64String(text);
                byte[] sekBytes = System.Convert.FromBase64String(sek);

                AesManaged tdes = new AesManaged();
                tdes.KeySize = 256;
                tdes.BlockSize = 128;
                tdes.Key = sekBytes;
                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;
                ICryptoTransform crypt = tdes.CreateEncryptor();
                byte[] ciphertext = crypt.TransformFinalBlock(plainText, 0, plainText.Length);
                tdes.Clear();
                var encryptedText = System.Convert.ToBase64String(ciphertext);
                return encryptedText;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string DecryptBySymmerticKey(string encryptedText, byte[] key)
        {
            try
            {
                byte[] encryptedData = System.Convert.FromBase64String(encryptedText);
                byte[] sekBytes = key;

                AesManaged tdes = new AesManaged();
                tdes.KeySize = 256;
                tdes.BlockSize = 128;
                tdes.Key = sekBytes;

                tdes.Mode = CipherMode.ECB;
                tdes.Padding = PaddingMode.PKCS7;
                ICryptoTransform crypt = tdes.CreateDecryptor();
                byte[] ciphertext = crypt.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
                tdes.Clear();
                var plainText = System.Convert.ToBase64String(ciphertext);
                return plainText;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
