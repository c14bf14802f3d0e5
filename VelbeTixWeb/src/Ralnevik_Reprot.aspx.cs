/*
 * Builds revenue charts for the period picked in a list box. The handler fills a two-column table
 * of label and amount from DALRalnevik_RoomIn, CreatGraph turns that table into graph XML, and
 * WriteFile saves the XML under ~/Report/ as a numbered .xml file. rep then registers a startup
 * script that points the "reprot" element at a numbered .html page in the same folder. Each report
 * always writes to the same fixed file, so every request overwrites the previous output.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelbeTix.DAL;
using VelbeTix.DAL.PageHelper;
using VelbeTix.Model;
using VelbeTix.Utils;

namespace VelbeTix.Web
{
    public partial class Ralnevik_Reprot : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The report is chosen by the exact display text of the selected item. Text that
            // matches none of the three cases falls to default and does nothing.
            switch (ListBox1.Text)
            {
                case "本月营业额报表":
                    DataTable dt = new DataTable();
                    dt.Columns.Add("1", typeof(string));
                    dt.Columns.Add("2", typeof(float));
                    int f = 1;
                    // Finds the last day of the current month in three steps: move one month
                    // ahead, cut back to the first of that month, then step back one day. Called
                    // on day 15 of a 30-day month, this lands on day 30, so t is 30.
                    DateTime d = System.DateTime.Now.AddMonths(1);
                    d = Convert.ToDateTime(d.ToString("yyyy-MM-01"));
                    d = d.AddDays(-1);
                    int t = d.Day;
                    for (int i = f; i <= t; i++)
                    {
                        DataRow dr = dt.NewRow();
                        // The day number is appended without zero padding, so day 5 yields a
                        // string ending in "-5".
                        string Date = System.DateTime.Now.ToString("yyyy-MM-") + i.ToString();
                        dr[0] = i.ToString();
                        dr[1] = DALRalnevik_RoomIn.GetCurrDay(Date);
                        dt.Rows.Add(dr);
                    }
                    CreatGraph("1", "本月营业额报表", "日", "Rmb", "0", "0", dt);
                    rep("1.html");
                    break;
                case "本年营业额报表":
                    dt = new DataTable();
                    dt.Columns.Add("1", typeof(string));
                    dt.Columns.Add("2", typeof(float));
                    f = 1;
                    t = 12;
                    for (int i = f; i <= t; i++)
                    {
                        DataRow dr = dt.NewRow();
                        // The month number is embedded inside the format string, where its digits
                        // are copied literally. Month 3 therefore gives "yyyy-3-01" with the
                        // current year filled in and no padding.
                        string Date = System.DateTime.Now.ToString("yyyy-" + i.ToString() + "-01");
                        dr[0] = i.ToString();
                        dr[1] = DALRalnevik_RoomIn.GetCurrMonth(Date);
                        dt.Rows.Add(dr);
                    }
                    CreatGraph("2", "本年营业额报表", "月", "Rmb", "0", "0", dt);
                    rep("2.html");
                    break;
                case "本日营业额报表":
                    dt = new DataTable();
                    dt.Columns.Add("1", typeof(string));
                    dt.Columns.Add("2", typeof(float));
                    f = 0;
                    t = 23;
                    // Today's rows are fetched once. Each of the 24 hours is then filtered in
                    // memory by its tt column, which holds two-digit hour text.
                    DataTable j = DALRalnevik_RoomIn.GetCurrDayAmount();
                    for (int i = f; i <= t; i++)
                    {
                        DataRow dr = dt.NewRow();
                        dr[0] = i.ToString();
                        DataRow[] dtRows = j.Select(" tt='" + i.ToString("00") + "'");
                        // Sums ReceivableAmount over rows whose tt equals the zero-padded hour;
                        // hour 7 matches '07'. The Select count guards hours with no rows: there
                        // Compute would return DBNull instead of a number, so 0 is stored.
                        dr[1] = dtRows.Length > 0 ? Convert.ToSingle(j.Compute("sum(ReceivableAmount)", " tt='" + i.ToString("00") + "'")) : 0;
                        dt.Rows.Add(dr);
                    }
                    CreatGraph("3", "本日营业额报表", "小时", "Rmb", "0", "0", dt);
                    rep("3.html");
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// The .html name is passed separately from the XML index given to CreatGraph, so the
        /// numbers 1 to 3 must stay paired by hand in each case.
        /// </summary>
        private void rep(string src)
        {
            Page.ClientScript.RegisterStartupScript(Page.GetType(), "Reprot", "uiGet('reprot').src='/Report/" + src + "'", true);
        }

        /// <summary>
        /// Builds one graph element whose attributes come from the parameters, with a fixed base
        /// font size. Each table row becomes one set element, taking its name from column 0 and its
        /// value from column 1, in row order.
        /// </summary>
        private void CreatGraph(string index, string caption, string xAxisName, string yAxisName, string decimalPrecision, string formatNumberScale, DataTable dt)
        {
            StringBuilder strXML = new StringBuilder();
            //Write XML for this graph
            strXML.Append("<graph caption=\"" + caption + "\" xAxisName=\"" + xAxisName + "\" yAxisName=\"" + yAxisName + "\" decimalPrecision=\"" + decimalPrecision + "\" formatNumberScale=\"" + formatNumberScale + "\" baseFontSize='12'>");

            foreach (DataRow dr in dt.Rows)
            {
                strXML.Append("<set name=\"" + dr[0] + "\" value=\"" + dr[1] + "\" color=\"AFD8F8\"/>");
            }

            strXML.Append("</graph>");
            WriteFile(index, strXML);

        }

        /// <summary>
        /// Maps ~/Report/ to a disk path and writes the file as UTF-8. Because append is false, any
        /// existing file with the same index is replaced.
        /// </summary>
        private void WriteFile(string fileName, StringBuilder sb)
        {
            string fpath = Server.MapPath("~/Report/") + fileName + ".xml";
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fpath, false, Encoding.UTF8);
            sw.Write(sb.ToString());
            sw.Close();
        }
    }
}
