/*
 * Shared helpers for web pages: lookups that turn user, person, store and department IDs into
 * display names through BLL classes, mappers from status codes to display text, number formatting,
 * small control helpers, and CartBind, which rebuilds a GoodsCar from the rows of a Repeater. The
 * status mappers return HTML (a red font tag) for code "0" and plain text for the others, so their
 * output must be written out raw, not encoded. CartBind relies on the car's Add putting its new
 * row last, since it reads that row back by index.
 */
using System;  
using System.Text;
using System.Web;
using System.Data;
using System.Web.UI.WebControls;
using Library.BLL;

/// <summary>
///WebUtility 网页工具类
/// </summary>
public static class WebUtility
{
    /// <summary>
    /// Falls back to the userid itself when GetRealName returns an empty string; a null result is
    /// not caught by this test and is returned as is.
    /// </summary>
    public static string GetFullName(string userid)
    {
        Library.BLL.S_UsersBus bus = new Library.BLL.S_UsersBus();
        string result = bus.GetRealName(userid);
        if (result == "")
            return userid;
        else
            return result;
    }
    public static string GetHumanName(int HumanID)
    {
        Library.BLL.S_HumanBus bus = new Library.BLL.S_HumanBus();
        return bus.GetHumanName(HumanID);
    }
    /// <summary>
    /// Gives the fixed unknown label when no store model is found for the ID; the department lookup
    /// below follows the same pattern.
    /// </summary>
    public static string GetStoresString(int StoresID)
    {
        Library.BLL.B_StoresBus bus = new Library.BLL.B_StoresBus();
        Library.Model.B_StoresModel model = bus.GetModel(StoresID);

        if (model != null)
        {
            return model.BS_StoresName;
        }
        return "未知";
    }
    public static string GetDepartmentString(int DepartmentID)
    {
        Library.BLL.S_DepartmentBus bus = new Library.BLL.S_DepartmentBus();
        Library.Model.S_DepartmentModel model = bus.GetModel(DepartmentID);
        if (model != null)
        {
            return model.SD_DepName;
        }
        return "未知";
    }

    /// <summary>
    /// JavaScriptStringEncode escapes quotes and line breaks so msg cannot end the single-quoted
    /// literal; the key check means only the first message registered on a page in one request is
    /// shown, and later calls are dropped.
    /// </summary>
    public static void MyMessageBox(System.Web.UI.Page page, string msg)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(" <script  language=javascript> ");
        sb.Append("alert( '" + HttpUtility.JavaScriptStringEncode(msg) + "');");
        sb.Append(" </script> ");
        if (!page.IsStartupScriptRegistered("MessageBox "))
            page.RegisterStartupScript("MessageBox ", sb.ToString());

    }

    /// <summary>
    /// 发货单状态
    /// </summary>
    public static string GetTO_Progress(string StateName)
    {
        string result = "";
        // Any code outside "0" to "3", null included, matches no case and yields the empty string.
        switch (StateName)
        {
            case "0":
                result = "<font color='red'>未发货</font>";
                break;
            case "1":
                result = "发货中";
                break;
            case "2":
                result = "发货完成";
                break;
            case "3":
                result = "已取消";
                break;
        }
        return result;
    }
    /// <summary>
    /// 退货状态
    /// </summary>
    public static string GetTSN_Progress(string StateName)
    {
        string result = "";
        switch (StateName)
        {
            case "0":
                result = "<font color='red'>未处理</font>";
                break;
            case "1":
                result = "处理中";
                break;
            case "2":
                result = "已完成";
                break;
            case "3":
                result = "已取消";
                break;
        }
        return result;
    }
    /// <summary>
    /// 批发出库单状态
    /// </summary>
    public static string GetTO_OutStatus(string StateName)
    {
        string result = "";
        // Only three codes exist here, so "3" and anything else give the empty string.
        switch (StateName)
        {
            case "0":
                result = "<font color='red'>未审核</font>";
                break;
            case "1":
                result = "已审核";
                break;
            case "2":
                result = "已取消";
                break;
        }
        return result;
    }
    /// <summary>
    /// 批发入库单状态
    /// </summary>
    public static string GetTI_InStatus(string StateName)
    {
        string result = "";
        switch (StateName)
        {
            case "0":
                result = "<font color='red'>未审核</font>";
                break;
            case "1":
                result = "已审核";
                break;
            case "2":
                result = "已取消";
                break;
        }
        return result;
    }
    /// <summary>
    /// 进货单状态
    /// </summary>
    public static string GetTP_Progress(string StateName)
    {
        string result = "";
        switch (StateName)
        {
            case "0":
                result = "<font color='red'>未收货</font>";
                break;
            case "1":
                result = "收货中";
                break;
            case "2":
                result = "收货完成";
                break;
            case "3":
                result = "已取消";
                break;
        }
        return result;
    }
    /// <summary>
    /// 转波状态
    /// </summary>
    public static string GetTM_IsCheck(string StateName)
    {
        string result = "";
        // Codes "1" and "2" mean goods moved out and goods moved in, rather than a single approved
        // state.
        switch (StateName)
        {
            case "0":
                result = "<font color='red'>未审核</font>";
                break;
            case "1":
                result = "商品调出";
                break;
            case "2":
                result = "商品调入";
                break;
            case "3":
                result = "已取消";
                break;
        }
        return result;

    }
    /// <summary>
    /// 去掉负号
    /// </summary>
    public static string ReturnValue(string ValueName)
    {
        // The empty check comes first because Convert.ToDecimal throws FormatException on an empty
        // string; a null value passes it, converts to 0 and is returned unchanged.
        if (ValueName == "")
            return "";
        // The sign is removed by dropping the first character, so "-12.5" gives "12.5" while
        // "12.5" is returned untouched.
        if (Convert.ToDecimal(ValueName) < 0)
            return ValueName.Substring(1, ValueName.Trim().Length - 1);
        else 
            return ValueName;
    }
    /// <summary>
    /// 浮点数转成字符串
    /// </summary>
    /// <param name="d">浮点数</param>
    public static string DecimalToString(decimal d)
    {
        // Keeps at least one integer digit and up to four decimals, dropping trailing zeros:
        // 3.50000m gives "3.5", 0.123456m gives "0.1235"; the decimal separator follows the
        // current culture.
        return d.ToString("#0.####");
    }

    /// <summary>
    /// 浮点数转成字符串 金额显示
    /// </summary>
    /// <param name="d">浮点数</param>
    public static string DecimalToString2(this decimal d)
    {
        // Same scheme with two decimals for money, written as an extension so callers can use
        // amount.DecimalToString2(): 12.3456m gives "12.35", 12.00m gives "12".
        return d.ToString("#0.##");
    }

    /// <summary>
    /// 挡住列表中值（或文字）为value的项
    /// </summary>
    public static void hidenControls(ListControl list, string value)
    {
        // Values are searched before texts, so an item whose value matches wins over one whose
        // text matches; disabling keeps the item in Items but leaves it out of the rendered list.
        ListItem item = list.Items.FindByValue(value) ?? list.Items.FindByText(value);
        if (item != null)
            item.Enabled = false;
    }

    /// <summary>
    /// 单据状态在状态列表中的位置（状态"0"到"3"依次排列）
    /// </summary>
    public static int SelectOne(string status)
    {
        // The status code is used directly as the index, so "2" gives 2; null gives 0 and
        // non-numeric text throws FormatException.
        return Convert.ToInt32(status);
    }

    /// <summary>
    /// 显示单据的位置：title后接location，没有位置时不显示
    /// </summary>
    public static void CheckLocation(System.Web.UI.WebControls.Literal lit, string location, string title)
    {
        // Title and location are joined before HTML encoding so neither can add markup; an empty
        // or null location clears the text even when a title is given.
        lit.Text = string.IsNullOrEmpty(location) ? "" : HttpUtility.HtmlEncode(title + location);
    }

    /// <summary>
    /// 选中下拉列表中值为value的项
    /// </summary>
    public static void DropDownListIndexPublice(DropDownList ddl, string value)
    {
        // When no item has this value, FindByValue gives null, IndexOf returns -1, and setting
        // SelectedIndex to -1 clears the selection.
        ddl.SelectedIndex = ddl.Items.IndexOf(ddl.Items.FindByValue(value));
    }

    /// <summary>
    /// 把Repeater中的商品行装入期初入库单明细车
    /// </summary>
    public static void ProductCartBind(Repeater rep, ref string str)
    {
        // CartBind clears the car before loading, so the Repeater's rows replace its contents
        // rather than adding to them.
        CartBind(new BeginStocksCar(), rep, ref str);
    }

    /// <summary>
    /// 清空购物车，再装入Repeater的每一行：商品ID（HiddenField hidPID）、件数、每件米数、单价（TextBox txtNumberBy、txtMeterBy、txtGoodsPrice）；
    /// 装入的商品型号记在str中
    /// </summary>
    internal static void CartBind(GoodsCar car, Repeater rep, ref string str)
    {
        // Clearing first drops any earlier contents before the Repeater's rows are added.
        car.ClearCar();
        foreach (RepeaterItem item in rep.Items)
        {
            car.Add(Convert.ToInt32(((HiddenField)item.FindControl("hidPID")).Value));
            // The new row is read back as the last row of the car's data, which assumes Add
            // appends at the end; its RowID then drives the two updates.
            DataRow row = car.GetCarData().Rows[car.GetRowCount() - 1];
            int rowId = (int)row["RowID"];
            // Convert.ToInt32 and Convert.ToDecimal throw FormatException on empty or non-numeric
            // text, leaving the car holding only the rows added before the bad one.
            car.UpdateNumberBy(rowId, Convert.ToInt32(((TextBox)item.FindControl("txtNumberBy")).Text.Trim()));
            car.UpdateMeterBy(rowId, Convert.ToDecimal(((TextBox)item.FindControl("txtMeterBy")).Text.Trim()));
            // Price is set on the DataRow taken from GetCarData, not through a car update method
            // as count and meters are.
            row["GoodsPrice"] = Convert.ToDecimal(((TextBox)item.FindControl("txtGoodsPrice")).Text.Trim());
            // str is appended to, never reset, and each ProductID is followed by a comma, so rows
            // with IDs 5 and 7 add "5,7," and the trailing comma stays.
            str += row["ProductID"] + ",";
        }
    }

}
