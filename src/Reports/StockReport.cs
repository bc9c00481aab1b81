/*
 * Wraps the embedded StockReport.rpt Crystal Reports layout as a strongly typed report class and
 * exposes its first five sections by position. A companion component implements ICachedReport,
 * letting a report host create new StockReport instances through CreateReport and cache them with
 * the default timeout from CachedReportConstants. Property setters in both classes throw away
 * assigned values, so every setting shown here is fixed.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.Drawing;
using CrystalDecisions.Windows.Forms;
using System.ComponentModel;

namespace VELVOVEX.Desktop.Reports
{
    /// <summary>
    /// Summary description for StockReport.
    /// </summary>
    public class StockReport : ReportClass
    {
	    public StockReport() {}
	    /// <summary>
	    /// Short resource name of the layout; the setter does nothing, so it always reports
	    /// StockReport.rpt.
	    /// </summary>
	    public override string ResourceName
	    {
		    get
		    {
			    return "StockReport.rpt";
		    }
		    set
		    {
			    // do nothing
		    }
	    }
	
	    public override bool NewGenerator
	    {
		    get { return true; }
		    set { /* do nothing */ }
	    }
	    /// <summary>
	    /// Must equal the embedded resource's full name, so a namespace or file rename needs a
	    /// matching change here.
	    /// </summary>
	    public override string FullResourceName
	    {
		    get
		    {
			    return "VELVOVEX.Desktop.Reports.StockReport.rpt";
		    }
		    set
		    {
			    // do nothing
		    }
	    }
        /// <summary>
        /// Each SectionN property returns ReportDefinition.Sections at index N minus 1, kept out of
        /// the designer's property grid and serialization.
        /// </summary>
        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public CrystalDecisions.CrystalReports.Engine.Section Section1
	    {
		    get
		    {
			    return ReportDefinition.Sections[0];
		    }
	    }
        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public CrystalDecisions.CrystalReports.Engine.Section Section2
	    {
		    get
		    {
			    return ReportDefinition.Sections[1];
		    }
	    }
        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public CrystalDecisions.CrystalReports.Engine.Section Section3
	    {
		    get
		    {
			    return ReportDefinition.Sections[2];
		    }
	    }
        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public CrystalDecisions.CrystalReports.Engine.Section Section4
	    {
		    get
		    {
			    return ReportDefinition.Sections[3];
		    }
	    }
        [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public CrystalDecisions.CrystalReports.Engine.Section Section5
	    {
		    get
		    {
			    return ReportDefinition.Sections[4];
		    }
	    }
    }
}

namespace VELVOVEX.Desktop.Reports
{
    /// <summary>
    /// Summary description for CachedStockReport.
    /// </summary>
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedStockReport : Component, ICachedReport
    {
	    public CachedStockReport()
	    {
        }
        /// <summary>
        /// IsCacheable, ShareDBLogonInfo and CacheTimeOut return constants, so values assigned to
        /// them have no effect.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual  bool IsCacheable
		{
			get{ return true;}
			set{;}
		}
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual  bool ShareDBLogonInfo
		{
			get {return false;}
			set{;}
		}
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get { return CachedReportConstants.DEFAULT_TIMEOUT; }
			set{;}
		}
		/// <summary>
		/// Returns a fresh StockReport on each call, carrying over this component's Site.
		/// </summary>
		public virtual ReportDocument CreateReport()
		{
			return new StockReport(){Site=Site};
		}
        /// <summary>
        /// Always null, so no request-specific cache key is supplied.
        /// </summary>
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            return key;
        }
    }
}
