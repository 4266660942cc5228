// Stand-in for Telerik's RadChart, which no registry serves: only the members that the page
// calls. It binds the data for real, but renders a plain HTML table instead of a chart image.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Telerik.Charting;
using Telerik.Charting.Styles;

namespace Telerik.Charting.Styles
{
    public enum ChartValueFormat { None, Custom }

    public class ChartMargins
    {
        // The table has no margins to apply.
        public ChartMargins(int top, int right, int bottom, int left) { }
    }

    public class ChartDimensions
    {
        public ChartMargins Margins { get; set; }
    }

    public class TitleAppearance
    {
        public ChartDimensions Dimensions { get; } = new ChartDimensions();
    }

    public class AxisAppearance
    {
        public ChartValueFormat ValueFormat { get; set; }
        public string CustomFormat { get; set; }

        // In a custom format, #Y is the value and a {...} right after it is its .NET format.
        public string Format(double value)
        {
            if (ValueFormat != ChartValueFormat.Custom)
            {
                return value.ToString();
            }
            return Regex.Replace(CustomFormat, @"#Y(\{([^}]*)\})?", m => value.ToString(m.Groups[2].Value));
        }
    }
}

namespace Telerik.Charting
{
    public enum ChartSeriesType { StackedBar }
    public enum ChartYAxisType { Primary, Secondary }
    public enum ChartAxisVisibility { Auto, False }

    public class ChartSeries
    {
        public string Name { get; set; }
        public string DataYColumn { get; set; }
        /// <summary>
        /// Type, YAxisType and DefaultLabelValue are only stored and never read in this stub, while
        /// Telerik's chart uses them to draw stacked bars against the primary or secondary axis
        /// with their labels.
        /// </summary>
        public ChartSeriesType Type { get; set; }
        public string DefaultLabelValue { get; set; }
        public ChartYAxisType YAxisType { get; set; }
        internal List<double> Values = new List<double>();
    }

    public class ChartAxis
    {
        public ChartAxisVisibility Visible { get; set; }
        public AxisAppearance Appearance { get; } = new AxisAppearance();
        public bool AutoScale { get; set; }
        public string DataLabelsColumn { get; set; }
        internal List<double> Values = new List<double>();

        public void AddRange(double from, double to, double step)
        {
            for (double value = from; value <= to; value += step)
            {
                Values.Add(value);
            }
        }
    }

    public class ChartPlotArea
    {
        public ChartAxis XAxis { get; } = new ChartAxis();
        public ChartAxis YAxis { get; } = new ChartAxis();
        public ChartAxis YAxis2 { get; } = new ChartAxis();
    }

    public class ChartTitle
    {
        public TitleAppearance Appearance { get; } = new TitleAppearance();
    }
}

namespace Telerik.Web.UI
{
    public class RadChart : Control
    {
        public object DataSource { get; set; }
        public ChartTitle ChartTitle { get; } = new ChartTitle();
        public ChartPlotArea PlotArea { get; } = new ChartPlotArea();
        public List<ChartSeries> Series { get; } = new List<ChartSeries>();
        private List<string> labels = new List<string>();

        public override void DataBind()
        {
            foreach (object item in (IEnumerable)DataSource)
            {
                labels.Add(Convert.ToString(DataBinder.Eval(item, PlotArea.XAxis.DataLabelsColumn)));
                foreach (ChartSeries series in Series)
                {
                    series.Values.Add(Convert.ToDouble(DataBinder.Eval(item, series.DataYColumn)));
                }
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<table id=\"{0}\"><tr><th></th>", ClientID);
            foreach (ChartSeries series in Series)
            {
                writer.Write("<th>{0}</th>", HttpUtility.HtmlEncode(series.Name));
            }
            for (int i = 0; i < labels.Count; i++)
            {
                writer.Write("</tr><tr><th>{0}</th>", HttpUtility.HtmlEncode(labels[i]));
                foreach (ChartSeries series in Series)
                {
                    writer.Write("<td>{0}</td>", series.Values[i]);
                }
            }
            writer.Write("</tr></table><p>");
            // In place of drawn axes, this stub prints only the secondary Y axis values added
            // through AddRange, each formatted by that axis's appearance and joined with spaces.
            writer.Write(HttpUtility.HtmlEncode(string.Join(" ", PlotArea.YAxis2.Values.ConvertAll(PlotArea.YAxis2.Appearance.Format))));
            writer.Write("</p>");
        }
    }
}
