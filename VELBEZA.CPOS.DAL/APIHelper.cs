/*
 * Moves request and response text between a compact wire form and the shapes the data layer uses.
 * DecompressRequest turns Base64 GZip text back into a UTF-8 string, and CompressString does the
 * reverse. The three XML helpers turn JSON text into XML under a "root" element, and two of them
 * decompress first. ValidateAPIKey is the one instance member and runs a stored procedure through
 * the query method inherited from SqlServerHelper. The static helpers share no state, so they can
 * be called in any order.
 */
namespace VELBEZA.CPOS.DAL
{
    using Ethics.HelperModules.DataContext;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Xml;
    using System.IO;
    using System.IO.Compression;
    using System.Text;

    public class APIHelper : SqlServerHelper
    {
        public APIHelper() : base("", "")
        {

        }

        /// <summary>
        /// Reverses CompressString: the Base64 text is decoded to bytes, gunzipped into a memory
        /// buffer and read as UTF-8. Input that is not valid Base64 throws FormatException from
        /// Convert.FromBase64String before any decompression starts.
        /// </summary>
        public static string DecompressRequest(string input)
        {
            try
            {
                String result = "";
                byte[] gzBuffer = Convert.FromBase64String(input);
                using (MemoryStream memoryStream = new MemoryStream(gzBuffer))
                {
                    using (GZipStream gzip = new GZipStream(memoryStream, CompressionMode.Decompress))
                    {
                        using (MemoryStream mem = new MemoryStream())
                        {
                            gzip.CopyTo(mem);
                            byte[] buffer = mem.ToArray();
                            result = Encoding.UTF8.GetString(buffer);
                        }
                    }
                }
                return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }       

        public static XmlDocument GetXmlDecompressed(string input)
        {
            try
            {
                // The decompressed text must be JSON; DeserializeXmlNode nests it under a "root"
                // element, so {"a":1} becomes <root><a>1</a></root>.
                XmlDocument xmlDoc = JsonConvert.DeserializeXmlNode(DecompressRequest(input), "root");
                return xmlDoc;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string GetXmlstringDecompressed(string input)
        {
            try
            {
                // Same conversion as GetXmlDecompressed, but InnerXml returns the whole document's
                // markup as one string.
                XmlDocument xmlDoc = JsonConvert.DeserializeXmlNode(DecompressRequest(input), "root");
                return xmlDoc.InnerXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string GetXmlString(string input)
        {
            try
            {
                // Takes plain JSON with no Base64 or GZip step and returns the same "root"-wrapped
                // markup.
                XmlDocument xmlDoc = JsonConvert.DeserializeXmlNode(input, "root");
                return xmlDoc.InnerXml;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public bool ValidateAPIKey(int APIId, string APIKey)
        {
            try
            {
                bool status = false;
                List<SqlParameter> parameters = new List<SqlParameter>();
                parameters.Add(SqlHelperDbSalesData.GetParameter("SP_STATUS", "GET_API", DbType.String));
                parameters.Add(SqlHelperDbSalesData.GetParameter("API_ID", APIId, DbType.Int16));
                parameters.Add(SqlHelperDbSalesData.GetParameter("API_Key", APIKey, DbType.String));
                // A key counts as valid when the procedure returns at least one row; the contents
                // of that row are not read.
                DataTable dtStoreResult = DbDataTable("SP_VALIDATE_API_KEY", parameters, CommandType.StoredProcedure);
                if (dtStoreResult.Rows.Count > 0)
                {
                    status = true;
                }
                return status;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string CompressString(string input)
        {
            var bytes = Encoding.UTF8.GetBytes(input);
            string outputBase64 = "";

            using (var inputStream = new MemoryStream())
            {
                byte[] compressedGzip;
                // The GZipStream must be disposed before ToArray so that it writes its final block
                // and footer; reading the buffer inside this block would give an incomplete stream
                // that DecompressRequest cannot read.
                using (var outputStream = new GZipStream(inputStream, CompressionMode.Compress))
                {
                    outputStream.Write(bytes, 0, bytes.Length);
                }

                compressedGzip = inputStream.ToArray();
                outputBase64 = Convert.ToBase64String(compressedGzip);
            }

            return outputBase64;
        }
    }
}
