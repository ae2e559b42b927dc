// Stand-in for Microsoft.Reporting.WebForms (the ReportViewer control's local report renderer), which is not served here.
// It does not lay out the RDLC design: Render writes the visible parameters and the data tables plainly, as an HTML page
// for "PDF"/"HTML..." and as CSV otherwise; each Subreport named in the RDLC file raises SubreportProcessing for its data.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// Collects parameters and data sources on LocalReport, then Render turns them into bytes,
    /// calling the SubreportProcessing handler once per Subreport element and appending whatever
    /// tables it adds; unlike the real event arguments, these carry only DataSources, with no
    /// subreport path or parameters.
    /// </summary>
    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class SubreportProcessingEventArgs : EventArgs
    {
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        internal readonly string Name, Value;
        internal readonly bool Visible;

        public ReportParameter(string name, string value, bool visible)
        {
            Name = name;
            Value = value;
            Visible = visible;
        }
    }

    public class Warning
    {
    }

    public class LocalReport
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public string ReportPath { get; set; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        public event SubreportProcessingEventHandler SubreportProcessing;

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                this.parameters.RemoveAll(p => p.Name == parameter.Name);
                this.parameters.Add(parameter);
            }
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            var sources = DataSources.ToList();
            var path = (ReportPath ?? "").Replace('\\', Path.DirectorySeparatorChar);
            // A missing or unset report path still renders the parameters and tables here, with no
            // subreport calls, where the real LocalReport throws for an absent report definition.
            if (File.Exists(path))
            {
                var definition = new XmlDocument();
                definition.Load(path);
                foreach (XmlNode subreport in definition.GetElementsByTagName("Subreport"))
                {
                    var e = new SubreportProcessingEventArgs();
                    SubreportProcessing?.Invoke(this, e);
                    sources.AddRange(e.DataSources);
                }
            }

            var html = format.StartsWith("PDF", StringComparison.OrdinalIgnoreCase) || format.StartsWith("HTML", StringComparison.OrdinalIgnoreCase);
            var text = new StringBuilder(html ? "<html><body>\n" : "");
            foreach (var parameter in parameters.Where(p => p.Visible))
                text.Append(html ? "<p>" + WebUtility.HtmlEncode(parameter.Name + ": " + parameter.Value) + "</p>\n" : Row(new object[] { parameter.Name, parameter.Value }, null));
            foreach (var source in sources.Where(s => s.Value is DataTable))
            {
                var table = (DataTable)source.Value;
                text.Append(html ? "<h3>" + WebUtility.HtmlEncode(source.Name) + "</h3><table border=\"1\">\n" : "\n" + Row(new object[] { source.Name }, null));
                text.Append(Row(table.Columns.Cast<DataColumn>().Select(c => c.ColumnName), html ? "th" : null));
                foreach (DataRow row in table.Rows)
                    text.Append(Row(row.ItemArray, html ? "td" : null));
                text.Append(html ? "</table>\n" : "");
            }
            text.Append(html ? "</body></html>\n" : "");

            mimeType = html ? "text/html" : "text/csv";
            encoding = "utf-8";
            fileNameExtension = html ? "html" : "csv";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(text.ToString());
        }

        // A table row in HTML (cells in the given tag) or, without a tag, a CSV line.
        private static string Row(IEnumerable<object> cells, string tag)
        {
            var values = cells.Select(c => Convert.ToString(c));
            if (tag != null)
                return "<tr>" + string.Concat(values.Select(v => "<" + tag + ">" + WebUtility.HtmlEncode(v) + "</" + tag + ">")) + "</tr>\n";
            return string.Join(",", values.Select(v => "\"" + v.Replace("\"", "\"\"") + "\"")) + "\n";
        }
    }
}
