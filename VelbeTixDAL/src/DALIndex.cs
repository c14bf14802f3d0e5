/*
 * Builds a breadcrumb trail for a category by walking PermissionsOfBasic rows from a given PerId
 * up through their PerParentId links. GetSubIdPosition collects the rows child-first.
 * GetIdPosition reverses them into root-first order. GetIdPositionStr renders them as javascript
 * navigation links separated by ">".
 */
using System;
using System.Linq;
using System.Web;
using VelbeTix.DBUtility;
using System.Data;
using System.Text;

namespace VelbeTix.DAL
{
public class DALIndex
{
    public DataTable GetCategoryById(int CategoryId)
    {
        string sql = string.Format("Select Top 1 * from PermissionsOfBasic where PerId={0}",CategoryId);
        return db.GetInstance().DataTable(sql);
           
    }
    /// <summary>
    /// Each crumb calls navigationcall with its CatalogId, so the page must define that script
    /// function.
    /// </summary>
    public string GetIdPositionStr(int CategoryID)
    {
        DataTable dt = GetIdPosition(CategoryID);
        StringBuilder sb = new StringBuilder();
        sb.Append("当前您所在位置 > ");
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            sb.AppendFormat("<a href='javascript:navigationcall({0})'>{1}</a> > ", dt.Rows[i]["CatalogId"].ToString(), dt.Rows[i]["CatalogName"].ToString());
        }
        // The prefix makes the string never empty; trimming drops the last separator, e.g. "prefix
        // > <a>A</a> > " becomes "prefix > <a>A</a> ", and with no rows "prefix > " becomes
        // "prefix ".
        return sb.ToString() != "" ? sb.ToString().TrimEnd().TrimEnd('>') : "";
    }
    public DataTable GetIdPosition(int CategoryID)
    {
        DataTable temp = new DataTable();
        temp.Columns.Add("CatalogId", typeof(string));
        temp.Columns.Add("CatalogName", typeof(string));
        GetSubIdPosition(temp, CategoryID);
        // 以上得到的数据是倒序，处理后的数据是正序的
        DataTable data = temp.Clone();
        for (int j = temp.Rows.Count - 1; j >= 0; j--)
        {
            DataRow dr = data.NewRow();
            dr[0] = temp.Rows[j][0];
            dr[1] = temp.Rows[j][1];
            data.Rows.Add(dr);
        }
        return data;
    }
    /// <summary>
    /// Recursion stops at the first id with no matching row; each found row is appended before its
    /// parent is looked up.
    /// </summary>
    private void GetSubIdPosition(DataTable myTable, int CategoryID)
    {
        string sql = string.Format("Select Top 1 PerId,PerName,PerParentId From PermissionsOfBasic where PerId={0} ", CategoryID);
        DataTable dt = db.GetInstance().DataTable(sql);
        if (dt.Rows.Count > 0)
        {
            DataRow dr = myTable.NewRow();
            dr[0] = dt.Rows[0]["PerId"].ToString(); //编号
            dr[1] = dt.Rows[0]["PerName"].ToString();//名称
            myTable.Rows.Add(dr);
            GetSubIdPosition(myTable, Convert.ToInt32(dt.Rows[0]["PerParentId"].ToString()));
        }
    }
}
}
