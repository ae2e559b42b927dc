/*
 * Gathers static helpers for encryption and CSV export. EncryptAsymmetric and Encrypt both load a
 * Base64 public key through BouncyCastle, copy its modulus and exponent into an
 * RSACryptoServiceProvider and return Base64 ciphertext; the first takes text and the second raw
 * bytes. generateAppKey makes a random AES key. EncryptBySymmetricKey and DecryptBySymmerticKey
 * run AES in ECB mode with PKCS7 padding over Base64 input. jsonStringToCSV writes JSON rows to a
 * CSV file on disk.
 */
namespace Pos.Ui.Classes
{
    using System;
    using System.Security.Cryptography;
    using Org.BouncyCastle.Crypto;
    using Org.BouncyCastle.Crypto.Parameters;
    using Org.BouncyCastle.Security;
    using System.Text;
    using System.IO;
    using System.Linq;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    public class Common
    {
        public static DateTime FYFromDate;
        public static DateTime FYToDate;
        public const string MessageTitle = "POS Message";

        public static string EncryptAsymmetric(string data, string key)
        {

            var rsaPublicKey = System.Convert.FromBase64String(key);
            // PublicKeyFactory parses a DER-encoded SubjectPublicKeyInfo; the cast below throws
            // InvalidCastException when the key is not RSA.
            AsymmetricKeyParameter asymmetricKeyParameter = PublicKeyFactory.CreateKey(rsaPublicKey);
            RsaKeyParameters rsaKeyParameters = (RsaKeyParameters)asymmetricKeyParameter;
            RSAParameters rsaParameters = new RSAParameters();
            rsaParameters.Modulus = rsaKeyParameters.Modulus.ToByteArrayUnsigned();
            rsaParameters.Exponent = rsaKeyParameters.Exponent.ToByteArrayUnsigned();
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(rsaParameters);
            byte[] Data = Encoding.UTF8.GetBytes(data);
            // The false argument selects PKCS#1 v1.5 padding, which caps input at the key size in
            // bytes minus 11. A 2048-bit key takes at most 256 - 11 = 245 UTF-8 bytes.
            var enc = rsa.Encrypt(Data, false);
            var s = System.Convert.ToBase64String(enc);
            return s.Trim();
        }

        /// <summary>
        /// Writes the rows of a JSON array of objects as a CSV file in the Document_Report folder and gives the file's path.
        /// The first line is the report name, the second the request's filters ("key=value,..."), then the header and the rows.
        /// exportColumn ("field,field=Header,...") chooses, orders and names the columns; when empty every field of the rows is written.
        /// </summary>
        public static string jsonStringToCSV(string json, string delimiter, string filterColumn, string exportColumn, string reportName)
        {
            // Keeping dates as strings and reading numbers as decimal leaves each cell as written
            // in the JSON, so a date string is not reformatted and 1.10 does not become 1.1.
            var settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal };
            // Blank or "null" JSON yields no rows, and array items that are not objects are
            // dropped; JSON that is not an array throws.
            var rows = (JsonConvert.DeserializeObject<JArray>(string.IsNullOrWhiteSpace(json) ? "[]" : json, settings) ?? new JArray()).OfType<JObject>().ToList();
            // Each column is a [field, header] pair. Without exportColumn, every property name is
            // used in first-seen order as its own header. With "Qty,Amt=Amount" the pairs are
            // [Qty, Qty] and [Amt, Amount].
            var columns = string.IsNullOrWhiteSpace(exportColumn)
                ? rows.SelectMany(r => r.Properties()).Select(p => p.Name).Distinct().Select(n => new[] { n, n }).ToList()
                : exportColumn.Split(',').Select(c => c.Split('=')).Select(c => new[] { c[0].Trim(), c[c.Length - 1].Trim() }).ToList();
            // Quotes a value only when it holds the delimiter, a quote, CR or LF, and doubles the
            // inner quotes; with "," the value 5" box, big becomes "5"" box, big".
            Func<string, string> cell = v => v.IndexOfAny((delimiter + "\"\r\n").ToCharArray()) < 0 ? v : "\"" + v.Replace("\"", "\"\"") + "\"";

            var csv = new StringBuilder();
            csv.AppendLine(cell(reportName ?? string.Empty));
            csv.AppendLine(string.Join(delimiter, (filterColumn ?? string.Empty).Split(',').Select(cell)));
            csv.AppendLine(string.Join(delimiter, columns.Select(c => cell(c[1]))));
            foreach (var row in rows)
            {
                // Fields match case-insensitively; a field that a row lacks gives null, which
                // Convert.ToString turns into an empty cell.
                csv.AppendLine(string.Join(delimiter, columns.Select(c => cell(Convert.ToString(row.GetValue(c[0], StringComparison.OrdinalIgnoreCase))))));
            }

            var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Document_Report");
            Directory.CreateDirectory(folder);
            var name = string.Concat((string.IsNullOrWhiteSpace(reportName) ? "Report" : reportName).Select(ch => Path.GetInvalidFileNameChars().Contains(ch) ? '_' : ch));
            var filePath = Path.Combine(folder, name + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".csv");
            File.WriteAllText(filePath, csv.ToString(), Encoding.UTF8);
            return filePath;
        }

        public static byte[] generateAppKey()
        {
            // Aes.Create defaults to a 256-bit key, so this returns 32 random bytes.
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
            // Same RSA setup as EncryptAsymmetric, but the bytes are encrypted as given; a 32-byte
            // key from generateAppKey fits under the limit.
            byte[] Data = data;
            var enc = rsa.Encrypt(Data, false);
            var s = System.Convert.ToBase64String(enc);
            return s.Trim();
        }

        public static string EncryptBySymmetricKey(string text, string sek)
        {
            try
            {
                // Unlike EncryptAsymmetric, the input is Base64-decoded rather than read as UTF-8,
                // so callers must Base64-encode plain text first.
                byte[] plainText = System.Convert.FromBase64String(text);
                byte[] sekBytes = System.Convert.FromBase64String(sek);

                AesManaged aes = new AesManaged();
                aes.KeySize = 256;
                aes.BlockSize = 128;
                // Setting Key resets the key size to the decoded length, so sek must decode to 16,
                // 24 or 32 bytes; any other length throws CryptographicException.
                aes.Key = sekBytes;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                ICryptoTransform crypt = aes.CreateEncryptor();
                // PKCS7 always adds 1 to 16 padding bytes, so 32 bytes of input give 48 bytes of
                // ciphertext.
                byte[] ciphertext = crypt.TransformFinalBlock(plainText, 0, plainText.Length);
                aes.Clear();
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

                AesManaged aes = new AesManaged();
                aes.KeySize = 256;
                aes.BlockSize = 128;
                aes.Key = sekBytes;

                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.PKCS7;
                ICryptoTransform crypt = aes.CreateDecryptor();
                byte[] ciphertext = crypt.TransformFinalBlock(encryptedData, 0, encryptedData.Length);
                aes.Clear();
                // The plaintext bytes come back as Base64, the same form EncryptBySymmetricKey
                // takes, so turning them into text is left to the caller.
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
