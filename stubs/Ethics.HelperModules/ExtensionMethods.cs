// Stand-in for the maker's Ethics.HelperModules.ExtensionMethods (not available).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Dapper;
using Ethics.HelperModules.DataContext;
using Newtonsoft.Json;

namespace Ethics.HelperModules.ExtensionMethods
{
    public static class SqlExtensions
    {
        /// <summary>A SQL parameter of that name and type holding the value (DBNull for null).</summary>
        public static SqlParameter ToSqlParameter(this object value, string name, SqlDbType dbType = SqlDbType.NVarChar)
        {
            return new SqlParameter(name, dbType) { Value = value ?? DBNull.Value };
        }
    }

    public static class CommonExtensions
    {
        /// <summary>A string of that many random digits.</summary>
        public static string GenerateOTPRandomNo(int length)
        {
            var bytes = new byte[length];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return new string(bytes.Select(b => (char)('0' + b % 10)).ToArray());
        }

        /// <summary>A LIKE pattern matching the value anywhere (used with ESCAPE '~').</summary>
        public static string ToLike(this object value)
        {
            return "%" + EscapeLike(Convert.ToString(value)) + "%";
        }

        /// <summary>A LIKE pattern matching text that starts with the value (used with ESCAPE '~').</summary>
        public static string ToStartsWith(this string value)
        {
            return EscapeLike(value) + "%";
        }

        public static string FromBase64ToPlainText(this string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }

        /// <summary>
        /// The plain text of an encoded value. The code base encrypts no such text itself and names no key, so the
        /// stand-in takes the text to be Base64 of UTF-8 (the encoding the callers use around it).
        /// </summary>
        public static string ToDecryptEncryptedText(this string value)
        {
            return value.FromBase64ToPlainText();
        }

        public static string ToSerialize(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T ToDeSerialize<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static XmlDocument DeserializeXmlNode(this string json, string rootElement)
        {
            return JsonConvert.DeserializeXmlNode(json, rootElement);
        }

        /// <summary>The value of the named public property (null when the object or property is missing).</summary>
        public static object ToFetchOBjectValue(this object value, string propertyName)
        {
            return value?.GetType().GetProperty(propertyName)?.GetValue(value);
        }

        /// <summary>One parameter per public property of the model, except those marked [IgnoreSqlParameter].</summary>
        public static DynamicParameters ToDapperParameters(this object model)
        {
            var parameters = new DynamicParameters();
            if (model == null)
                return parameters;
            foreach (var property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && !p.IsDefined(typeof(IgnoreSqlParameterAttribute), true)))
                parameters.Add("@" + property.Name, property.GetValue(model));
            return parameters;
        }

        private static string EscapeLike(string value)
        {
            var escaped = new StringBuilder();
            foreach (var c in value ?? string.Empty)
            {
                if (c == '~' || c == '%' || c == '_' || c == '[')
                    escaped.Append('~');
                escaped.Append(c);
            }
            return escaped.ToString();
        }
    }

    public static class HtmlGenerator
    {
        /// <summary>An HTML table with the headers and, per item, one cell per column function.</summary>
        public static string GetMyTable<T>(IEnumerable<string> headers, IEnumerable<T> list, params Func<T, object>[] columns)
        {
            return Table(headers, (list ?? Enumerable.Empty<T>()).Select(item => columns.Select(column => column(item))));
        }

        /// <summary>An HTML table of the data table's rows; columnInfo lists the columns (ColDisplayName, ColFieldName) to show.</summary>
        public static string ConvertDataTableToHTML(DataTable dt, object columnInfo)
        {
            var columns = ((IEnumerable)columnInfo).Cast<object>().ToList();
            var fields = columns.Select(c => Convert.ToString(c.ToFetchOBjectValue("ColFieldName"))).ToList();
            return Table(columns.Select(c => Convert.ToString(c.ToFetchOBjectValue("ColDisplayName"))),
                dt.Rows.Cast<DataRow>().Select(row => fields.Select(f => dt.Columns.Contains(f) ? row[f] : null)));
        }

        private static string Table(IEnumerable<string> headers, IEnumerable<IEnumerable<object>> rows)
        {
            var html = new StringBuilder("<table><thead><tr>");
            foreach (var header in headers)
                html.Append("<th>").Append(WebUtility.HtmlEncode(header)).Append("</th>");
            html.Append("</tr></thead><tbody>");
            foreach (var row in rows)
            {
                html.Append("<tr>");
                foreach (var cell in row)
                    html.Append("<td>").Append(WebUtility.HtmlEncode(cell == DBNull.Value ? null : Convert.ToString(cell))).Append("</td>");
                html.Append("</tr>");
            }
            return html.Append("</tbody></table>").ToString();
        }
    }
}
