/*
 * Builds a stacked bar chart of per-employee labor hours from an XML file under the site root on
 * the first request. Page_Load binds chart1 to XMLData, which loads and caches the parsed list,
 * then GetMaxValue scans that same list to set the secondary axis ceiling before the range is
 * added. The three series stack Regular, Overtime and Projected on the secondary Y axis, so each
 * bar's full height equals the employee's Total element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Charting;
using Telerik.Charting.Styles;

namespace WebApplication1
{
    public class LaborHour
    {
        public int EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        public double Regular { get; set; }
        public double Overtime { get; set; }
        public double Projected { get; set; }
    }

    public partial class Default : System.Web.UI.Page
    {
        /// <summary>
        /// Tick spacing of the secondary Y axis and the unit that GetMaxValue rounds totals up to.
        /// </summary>
        const double axisY2Step = 8; //could be whatever.

        protected void Page_Load(object sender, EventArgs e)
        {
            // Data loading and series setup run only on the first request; postbacks skip this
            // block.
            if (!IsPostBack)
            {
                chart1.DataSource = XMLData;

                //Add Margin
                chart1.ChartTitle.Appearance.Dimensions.Margins = new ChartMargins(0, 0, 70, 0);

                //Get the maxvalue & fixed up with our axisY2Step
                GetMaxValue();

                //Set AxisY & Y2
                chart1.PlotArea.YAxis.Visible = ChartAxisVisibility.False;
                chart1.PlotArea.YAxis2.Appearance.ValueFormat = ChartValueFormat.Custom;
                chart1.PlotArea.YAxis2.Appearance.CustomFormat = "#Y{##:00}";
                // Auto scaling is turned off so the fixed range below applies, and GetMaxValue
                // must already have run or the ceiling stays at 32.
                chart1.PlotArea.YAxis2.AutoScale = false;
                chart1.PlotArea.YAxis2.AddRange(0, maxValue, axisY2Step);

                //Set axisX label
                chart1.PlotArea.XAxis.DataLabelsColumn = "EmployeeName";

                ChartSeries series1 = new ChartSeries();
                series1.DataYColumn = "Regular";
                series1.Name = "Regular";
                series1.Type = ChartSeriesType.StackedBar;
                series1.DefaultLabelValue = "";
                series1.YAxisType = ChartYAxisType.Secondary;
                chart1.Series.Add(series1);

                ChartSeries series2 = new ChartSeries();
                series2.DataYColumn = "Overtime";
                series2.Name = "Overtime";
                series2.Type = ChartSeriesType.StackedBar;
                series2.DefaultLabelValue = "";
                series2.YAxisType = ChartYAxisType.Secondary;
                chart1.Series.Add(series2);

                ChartSeries series3 = new ChartSeries();
                series3.DataYColumn = "Projected";
                series3.Name = "Projected";
                series3.Type = ChartSeriesType.StackedBar;
                series3.DefaultLabelValue = "";
                series3.YAxisType = ChartYAxisType.Secondary;
                chart1.Series.Add(series3);

                chart1.DataBind();
            }
        }

        private List<LaborHour> GetXMLData()
        {
            var Elements = from c in System.Xml.Linq.XElement.Load(Server.MapPath("~/XMLFile2.xml")).Elements("LaborHour") select c;

            List<LaborHour> laborHours = new List<LaborHour>();
            LaborHour LaborHourInstance;
            foreach (var el in Elements)
            {
                LaborHourInstance = new LaborHour();
                // A missing element makes Element return null and Value throw; non-numeric text
                // makes Parse throw.
                LaborHourInstance.EmployeeID = int.Parse(el.Element("EmployeeID").Value);
                LaborHourInstance.EmployeeName = el.Element("EmployeeName").Value;
                // Regular hours are week-to-date total minus overtime, e.g. WTDTotal 30 and
                // WTDOvertime 4 give 26.
                LaborHourInstance.Regular = double.Parse(el.Element("WTDTotal").Value) - double.Parse(el.Element("WTDOvertime").Value);
                LaborHourInstance.Overtime = double.Parse(el.Element("WTDOvertime").Value);
                // Projected hours are what remains of Total beyond week-to-date, e.g. Total 40 and
                // WTDTotal 30 give 10.
                LaborHourInstance.Projected = double.Parse(el.Element("Total").Value) - double.Parse(el.Element("WTDTotal").Value);
                laborHours.Add(LaborHourInstance);
            }

            return laborHours;
        }

        /// <summary>
        /// Lowest possible axis ceiling; GetMaxValue only raises it.
        /// </summary>
        private double maxValue = 32;
        private List<LaborHour> xmlData = null;
        public List<LaborHour> XMLData
        {
            get
            {
                // Loaded once per page instance and shared by the data binding and GetMaxValue.
                if (xmlData == null)
                {
                    xmlData = GetXMLData();
                }
                return xmlData;
            }
        }

        private void GetMaxValue()
        {
            double roundedValue;
            foreach (LaborHour s in XMLData)
            {
                double value = s.Regular + s.Overtime + s.Projected;
                // Rounds up to the next multiple of axisY2Step, e.g. 37 gives 37 - 5 + 8 = 40,
                // while 40 stays 40.
                roundedValue = value % axisY2Step > 0 ? value - (value % axisY2Step) + axisY2Step : value; //Round with axisY2Step

                if (roundedValue > maxValue)
                {
                    maxValue = roundedValue;
                }
            }

        }
    }
}
