/*
 * Supplies autocomplete suggestions for customer, supplier and goods names. Each web method builds
 * a SQL-style filter that matches prefixText anywhere in a name or spelling column, with single
 * quotes doubled by EscapeSql. It asks the matching business object for up to count rows and
 * returns the trimmed names. GetCustomersList and GetSuppliersList also limit users whose
 * SU_IsSuper is 0 to the user ids in their permission range, and filter the rows again in memory;
 * the other methods apply no such limit.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using Library.BLL;
using VTSoft.Utility;
using System.Web.Script.Services;

/// <summary>
///自动填充信息
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class AutoComplete : System.Web.Services.WebService
{
    public AutoComplete()
    {
    }

    /// <summary>
    /// Doubles each single quote so the text stays inside the quoted literal, e.g. O'Neil becomes
    /// O''Neil. Null becomes empty, which turns the pattern into '%%' and matches every row.
    /// </summary>
    private static string EscapeSql(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    [WebMethod]
    public string[] GetCustomersList(string prefixText, int count)
    {
        // A count of zero is treated as ten; any other value, even a negative one, is passed on
        // unchanged.
        if (count == 0)
            count = 10;
        B_CustomersBus cu = new B_CustomersBus();
        S_UsersBus user = new S_UsersBus();
        string strCondition = "";
        // Only users whose SU_IsSuper is 0 are restricted; any other value sees all customers.
        if (user.GetUserData.SU_IsSuper == 0)
        {
            S_RecordLooksBus recordBus = new Library.BLL.S_RecordLooksBus();

            string str = recordBus.GetPemissionRange(user.GetUserData.SU_UserID);

            // The range string goes inside IN ( ) as returned, so it must already be a
            // comma-separated list of user ids.
            strCondition = "BC_UserID in (" + str + ")";
        }
        // The OR pair is wrapped in parentheses so the appended AND limits both alternatives;
        // without them, name matches would bypass the permission condition.
        DataSet ds = cu.GetList(count, "(BC_CustomerName like '%" + EscapeSql(prefixText) + "%' or BC_CustomerSpell like '%" + EscapeSql(prefixText) + "%')" + (strCondition != "" ? " and " + strCondition : ""), "BC_CustomerID");
        DataTable dtNew = null;
        if (strCondition != "")
        {
            // The same condition is reapplied in memory with DataTable.Select, which needs
            // BC_UserID among the returned columns. Clone copies only the schema, so each match is
            // copied by ItemArray, because a row cannot belong to two tables.
            DataRow[] drs = ds.Tables[0].Select("" + strCondition + "");
            dtNew = ds.Tables[0].Clone();
            for (int i = 0; i < drs.Length; i++)
            {
                DataRow newRow = dtNew.NewRow();
                newRow.ItemArray = drs[i].ItemArray;
                dtNew.Rows.Add(newRow);
            }
        }
        else
        {
            dtNew = ds.Tables[0];
        }

        // The list size is only an initial capacity; the result length is whatever the query
        // returns, and duplicate names are kept.
        List<string> items = new List<string>(count);
        // This tests the unfiltered table; if the in-memory filter removed every row, the loop
        // adds nothing and an empty array is still returned.
        if (ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in dtNew.Rows)
            {
                items.Add(dr["BC_CustomerName"].ToString().Trim());
            }
            return items.ToArray();
        }
        else
            return new string[0];
    }

    /// <summary>
    /// Same flow as GetCustomersList, using the supplier columns and BS_UserID for the permission
    /// condition.
    /// </summary>
    [WebMethod]
    public string[] GetSuppliersList(string prefixText, int count)
    {
        if (count == 0)
            count = 10;
        B_SuppliersBus bll = new B_SuppliersBus();
        S_UsersBus user = new S_UsersBus();
        string strCondition = "";

        if (user.GetUserData.SU_IsSuper == 0)
        {
            S_RecordLooksBus recordBus = new Library.BLL.S_RecordLooksBus();

            string str = recordBus.GetPemissionRange(user.GetUserData.SU_UserID);

            strCondition = "BS_UserID in (" + str + ")";
        }
        DataSet ds = bll.GetList(count, "(BS_SupplierName like '%" + EscapeSql(prefixText) + "%' or BS_SupplierSpell like '%" + EscapeSql(prefixText) + "%')" + (strCondition != "" ? " and " + strCondition : ""), "BS_SupplierID");
        DataTable dtNew = null;
        if (strCondition != "")
        {
            DataRow[] drs = ds.Tables[0].Select("" + strCondition + "");
            dtNew = ds.Tables[0].Clone();
            for (int i = 0; i < drs.Length; i++)
            {
                DataRow newRow = dtNew.NewRow();
                newRow.ItemArray = drs[i].ItemArray;
                dtNew.Rows.Add(newRow);
            }
        }
        else
        {
            dtNew = ds.Tables[0];
        }
        List<string> items = new List<string>(count);
        if (ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in dtNew.Rows)
            {
                items.Add(dr["BS_SupplierName"].ToString().Trim());
            }
            return items.ToArray();
        }
        else
            return new string[0];
    }

    /// <summary>
    /// No permission limit applies here, and the condition is a bare OR pair with no leading where.
    /// </summary>
    [WebMethod]
    public string[] GetGoodsList(string prefixText, int count)
    {
        if (count == 0)
            count = 10;
        B_GoodsBus bll = new B_GoodsBus();
        DataSet ds = bll.GetList(count, "BG_GoodsName like '%" + EscapeSql(prefixText) + "%' or BG_GoodsSpell like '%" + EscapeSql(prefixText) + "%'", "BG_GoodsID");
        List<string> items = new List<string>(count);

        if (ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                items.Add(dr["BG_GoodsName"].ToString().Trim());
            }
            return items.ToArray();
        }
        else
            return new string[0];
    }

    [WebMethod]
    public string[] GetGoodsListExpand(string prefixText, int count)
    {
        if (count == 0)
            count = 10;
        B_GoodsBus bll = new B_GoodsBus();
        // This variant writes its own leading where and passes true to a different GetList
        // overload.
        DataSet ds = bll.GetList(count, " where BG_GoodsName like '%" + EscapeSql(prefixText) + "%' or BG_GoodsSpell like '%" + EscapeSql(prefixText) + "%' ", "BG_GoodsID", true);
        List<string> items = new List<string>(count);

        if (ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                items.Add(dr["BG_GoodsName"].ToString().Trim());
            }
            return items.ToArray();
        }
        else
            return new string[0];
    }

    /// <summary>
    /// Customer lookup without the user-range restriction that GetCustomersList applies.
    /// </summary>
    [WebMethod]
    public string[] GetKeHuList(string prefixText, int count)
    {
        if (count == 0)
            count = 10;
        B_CustomersBus cu = new B_CustomersBus();
        DataSet ds = cu.GetList(count, "BC_CustomerName like '%" + EscapeSql(prefixText) + "%' or BC_CustomerSpell like '%" + EscapeSql(prefixText) + "%'", "BC_CustomerID");
        List<string> items = new List<string>(count);

        if (ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                items.Add(dr["BC_CustomerName"].ToString().Trim());
            }
            return items.ToArray();
        }
        else
            return new string[0];
    }

    /// <summary>
    /// Supplier lookup without the user-range restriction that GetSuppliersList applies.
    /// </summary>
    [WebMethod]
    public string[] GetGongYingList(string prefixText, int count)
    {
        if (count == 0)
            count = 10;
        B_SuppliersBus bll = new B_SuppliersBus();
        DataSet ds = bll.GetList(count, "BS_SupplierName like '%" + EscapeSql(prefixText) + "%' or BS_SupplierSpell like '%" + EscapeSql(prefixText) + "%'", "BS_SupplierID");
        List<string> items = new List<string>(count);

        if (ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                items.Add(dr["BS_SupplierName"].ToString().Trim());
            }
            return items.ToArray();
        }
        else
            return new string[0];
    }


    [WebMethod]
    public string[] GetDistinctKeHuList(string prefixText, int count)
    {
        if (count == 0)
            count = 10;
        B_CustomersBus cu = new B_CustomersBus();
        // Matches only TO_CustomerName, with no spelling column, and passes that column as the
        // third argument where the other lookups pass an id column.
        DataSet ds = cu.GetDistinctKeHuList(count, "TO_CustomerName like '%" + EscapeSql(prefixText) + "%' ", "TO_CustomerName");
        List<string> items = new List<string>(count);

        if (ds.Tables[0].Rows.Count > 0)
        {
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                items.Add(dr["TO_CustomerName"].ToString().Trim());
            }
            return items.ToArray();
        }
        else
            return new string[0];
    }
}
