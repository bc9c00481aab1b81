// Stand-in for SAP Crystal Reports for .NET (CrystalDecisions.*), a Windows-only report renderer that
// can't be had here. Only the members the program uses: a report keeps the data given to it with
// SetDataSource, and CrystalReportViewer shows that data in grids. There is no printer here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        public object DataSource { get; private set; }

        public virtual string ResourceName { get; set; }

        public virtual string FullResourceName { get; set; }

        public virtual bool NewGenerator { get; set; }

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();

        public void SetDataSource(object dataSource)
        {
            DataSource = dataSource;
        }

        public void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
        {
            throw new NotSupportedException("No printer is available to the Crystal Reports stand-in.");
        }
    }

    public class ReportClass : ReportDocument
    {
    }

    public class ReportDefinition
    {
        public List<Section> Sections { get; } = new List<Section>();
    }

    public class Section
    {
    }
}

namespace CrystalDecisions.Shared
{
    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }
}

namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;

    public enum ToolPanelViewType
    {
        None
    }

    public class CrystalReportViewer : UserControl
    {
        public int ActiveViewIndex { get; set; }
        public bool ReuseParameterValuesOnRefresh { get; set; }
        public bool ShowLogo { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }
        public object ReportSource { get; set; }

        // One grid a table of the report's data: the last fills the view, the ones before it stand above it.
        public override void Refresh()
        {
            Controls.Clear();
            var data = (ReportSource as ReportDocument)?.DataSource;
            var tables = new List<object>();
            if (data is DataSet ds)
                foreach (DataTable table in ds.Tables) tables.Add(table);
            else if (data != null)
                tables.Add(data);

            for (int i = tables.Count - 1; i >= 0; i--)
            {
                var grid = new DataGridView
                {
                    Dock = i == tables.Count - 1 ? DockStyle.Fill : DockStyle.Top,
                    Height = 90,
                    ReadOnly = true,
                    AllowUserToAddRows = false
                };
                Controls.Add(grid);
                grid.DataSource = tables[i];
            }
            base.Refresh();
        }
    }
}
