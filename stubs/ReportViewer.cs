// Stand-in for Microsoft's ReportViewer control (Microsoft.Reporting.WinForms, ReportViewer 2010 and later),
// a report renderer that no package registry here serves. Only the members that PrintQRCode and its Designer
// call are here. On RefreshReport it loads the embedded report definition (.rdlc) named by
// ReportEmbeddedResource, checks the data sources and parameters against it, and shows the parameter values
// and the data rows plainly (a read-only grid); the report layout and images are not drawn.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// 报表查看控件
    /// </summary>
    public class ReportViewer : UserControl
    {
        private LocalReport localReport = new LocalReport();

        public LocalReport LocalReport
        {
            get { return localReport; }
        }

        /// <summary>
        /// 按报表定义显示：参数值在上，数据行在下；出错时如真控件一样在控件内显示错误信息
        /// </summary>
        public void RefreshReport()
        {
            // 自上而下：各参数值，然后各数据集的表格
            List<Control> shown = new List<Control>();
            // Everything below runs synchronously before RefreshReport returns, whereas the real
            // control processes the report in the background, so in this stub callers can read the
            // child labels and grids right away.
            try
            {
                XDocument definition = localReport.LoadDefinition();
                List<Control> grids = new List<Control>();
                foreach (string dataSetName in LocalReport.DeclaredNames(definition, "DataSets", "DataSet"))
                {
                    ReportDataSource source = localReport.DataSources.FirstOrDefault(d => d.Name == dataSetName);
                    if (source == null)
                    {
                        throw new LocalProcessingException("A data source instance has not been supplied for the data source '" + dataSetName + "'.");
                    }
                    DataGridView grid = new DataGridView();
                    grid.ReadOnly = true;
                    grid.AllowUserToAddRows = false;
                    grid.AllowUserToDeleteRows = false;
                    grid.Dock = DockStyle.Fill;
                    grid.DataSource = source.Value;
                    grids.Add(grid);
                }
                foreach (ReportParameter parameter in localReport.Parameters)
                {
                    shown.Add(MakeLabel(parameter.Value, SystemColors.ControlText, DockStyle.Top));
                }
                shown.AddRange(grids);
            }
            catch (LocalProcessingException e)
            {
                shown.Clear();
                shown.Add(MakeLabel(e.Message + "\n" + e.InnerException.Message, Color.Red, DockStyle.Fill));
            }

            foreach (Control old in this.Controls.Cast<Control>().ToList())
            {
                old.Dispose();
            }
            // 后加入的控件先停靠，所以倒序加入
            for (int i = shown.Count - 1; i >= 0; i--)
            {
                this.Controls.Add(shown[i]);
            }
        }

        private static Label MakeLabel(string text, Color color, DockStyle dock)
        {
            Label label = new Label();
            label.Text = text;
            label.ForeColor = color;
            label.AutoSize = false;
            label.Height = 24;
            label.Dock = dock;
            return label;
        }
    }

    /// <summary>
    /// 本地报表：嵌入的报表定义、数据源与参数
    /// </summary>
    public class LocalReport : IDisposable
    {
        private Collection<ReportDataSource> dataSources = new Collection<ReportDataSource>();
        internal List<ReportParameter> Parameters { get; } = new List<ReportParameter>();

        public string ReportEmbeddedResource { get; set; }

        /// <summary>
        /// Only stored in this stub and never read, while the real LocalReport uses it to decide
        /// whether the report may load images from external paths.
        /// </summary>
        public bool EnableExternalImages { get; set; }

        public Collection<ReportDataSource> DataSources
        {
            get { return dataSources; }
        }

        /// <summary>
        /// 报表未声明的参数名会抛出异常（与真控件相同）
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            List<string> declared = DeclaredNames(LoadDefinition(), "ReportParameters", "ReportParameter");
            foreach (ReportParameter parameter in parameters)
            {
                if (!declared.Contains(parameter.Name))
                {
                    throw new LocalProcessingException("An attempt was made to set a report parameter '" + parameter.Name + "' that is not defined in this report.");
                }
                Parameters.RemoveAll(p => p.Name == parameter.Name);
                Parameters.Add(parameter);
            }
        }

        /// <summary>
        /// Does nothing in this stub, while the real LocalReport releases its processing resources
        /// here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Empty in this stub, while the real LocalReport unloads the sandbox AppDomain it uses for
        /// report processing.
        /// </summary>
        public void ReleaseSandboxAppDomain()
        {
        }

        /// <summary>
        /// 报表定义取自程序本身的程序集（此替身编译在程序集内）
        /// </summary>
        internal XDocument LoadDefinition()
        {
            Stream stream = null;
            if (!string.IsNullOrEmpty(ReportEmbeddedResource))
            {
                stream = typeof(LocalReport).Assembly.GetManifestResourceStream(ReportEmbeddedResource);
            }
            if (stream == null)
            {
                throw new LocalProcessingException("The report definition for report '" + ReportEmbeddedResource + "' has not been specified");
            }
            using (stream)
            {
                try
                {
                    return XDocument.Load(stream);
                }
                catch (XmlException e)
                {
                    throw new LocalProcessingException("The definition of the report '" + ReportEmbeddedResource + "' is invalid. " + e.Message);
                }
            }
        }

        /// <summary>
        /// 报表定义中 listName/itemName 元素的 Name 属性（不论 RDL 版本的命名空间）
        /// </summary>
        internal static List<string> DeclaredNames(XDocument definition, string listName, string itemName)
        {
            return definition.Root.Elements()
                .Where(e => e.Name.LocalName == listName)
                .SelectMany(e => e.Elements())
                .Where(e => e.Name.LocalName == itemName)
                .Select(e => (string)e.Attribute("Name"))
                .ToList();
        }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        internal string Value { get; set; }
    }

    /// <summary>
    /// 本地报表处理出错（外层信息与真控件相同，具体原因在 InnerException）
    /// </summary>
    public class LocalProcessingException : Exception
    {
        public LocalProcessingException(string reason)
            : base("An error occurred during local report processing.", new Exception(reason))
        {
        }
    }
}
