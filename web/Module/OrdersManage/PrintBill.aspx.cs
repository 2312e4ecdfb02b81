using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
/// Code-behind for the printable sales order bill. It fills the company header, the order header
/// and a repeater of goods lines, and the repeater's footer shows the totals.
/// </summary>
public class Module_Query_SaleOrderPrintBill : CheckPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Running total of the 件数 column. Repeater1_ItemDataBound adds each bound item's value here
    /// and writes the total into the footer. It starts at zero because a new page instance handles
    /// each request.
    /// </summary>
    public int sumNum;
    /// <summary>
    /// Running total of the 总米数 column, built and shown the same way as sumNum.
    /// </summary>
    public decimal sumMeter;

    protected Literal litCompany;
    protected Literal litAddress;
    protected Literal litTelephone;
    protected Literal litTO_OrderNumber;
    protected Literal litfax;
    protected Literal litTO_Created;
    protected Literal litTO_CustomerName;
    protected Repeater Repeater1;
    protected Literal litMainRemark;
    protected Button btnPrint;
    protected HtmlForm form1;

    /// <summary>
    /// Everything loads only on the first request. On a postback (the print button) nothing is
    /// re-queried.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Library.BLL.S_UsersBus usersBus = new Library.BLL.S_UsersBus();
            // If the current user fails the page permission check, the request goes to wrong.aspx.
            // Otherwise the order number must be non-empty and must match an existing order, or
            // the request goes to EParameter.aspx.
            if (usersBus.CheckPagePermission("S005M009"))
            {
                if (TO_OrderNumber != "")
                {
                    Library.BLL.T_OrdersBus ordersBus = new Library.BLL.T_OrdersBus();
                    Library.Model.T_OrdersModel ordersModel = ordersBus.GetModel(TO_OrderNumber);
                    if (ordersModel != null)
                    {
                        // The three fill methods run only after the order has been confirmed to
                        // exist. Each one reads TO_OrderNumber from the request again.
                        GetCompany();
                        GetOrder();
                        GetOrderDetails();
                    }
                    else
                    {
                        Server.Transfer("~/EParameter.aspx");
                    }
                }
                else
                {
                    Server.Transfer("~/EParameter.aspx");
                }
            }
            else
            {
                Server.Transfer("~/wrong.aspx");
            }
        }
    }

    /// <summary>
    /// 单据编号
    /// </summary>
    public string TO_OrderNumber
    {
        // This is read from the query or form parameter on every access. It falls back to an empty
        // string when the parameter is absent, and Page_Load treats that as a bad parameter.
        get
        {
            return VTSoft.Utility.WebHelper.GetStringParam(this.Request, "TO_OrderNumber", "");
        }
    }

    protected void GetCompany()
    {
        Library.BLL.DataProtectBus dataProtect = new Library.BLL.DataProtectBus();
        DataSet dsCompany = dataProtect.GetCompany();
        // Only the first company row is used. If there are no rows, the header literals keep their
        // markup defaults.
        if (dsCompany.Tables[0].Rows.Count > 0)
        {
            litCompany.Text = dsCompany.Tables[0].Rows[0]["SC_CompanyName"].ToString();
            litAddress.Text = dsCompany.Tables[0].Rows[0]["SC_CompanyAddress"].ToString();
            litTelephone.Text = dsCompany.Tables[0].Rows[0]["SC_CompanyTel"].ToString();
            litfax.Text = dsCompany.Tables[0].Rows[0]["SC_CompanyFax"].ToString();
        }
    }
    /// <summary>
    /// 绑定销售订单
    /// </summary>
    protected void GetOrder()
    {
        Library.BLL.T_OrdersBus ordersBus = new Library.BLL.T_OrdersBus();
        Library.Model.T_OrdersModel ordersModel = ordersBus.GetModel(TO_OrderNumber);
        if (ordersModel != null)
        {
            litTO_Created.Text = ordersModel.TO_Created.ToShortDateString();
            litTO_CustomerName.Text = ordersModel.TO_CustomerName;
            litTO_OrderNumber.Text = ordersModel.TO_OrderNumber;
            // The remark line, with its 备注 prefix, is written only when the remark has non-blank
            // text. Otherwise litMainRemark keeps its markup default.
            if (ordersModel.TO_Remarks.Trim().Length > 0)
            {
                litMainRemark.Text = "备注"+ordersModel.TO_Remarks;
            }
            
        }
    }
    /// <summary>
    /// 绑定销售订单
    /// </summary>
    protected void GetOrderDetails()
    {
        Library.BLL.T_OrderDetailsBus detailsBus = new Library.BLL.T_OrderDetailsBus();

        // The table holds one row per distinct goods ID in the order. The string columns added
        // below are filled per row in the loop, and the repeater binds to them by their Chinese
        // column names.
        DataSet ds = detailsBus.GetDistinctGoodIDList(TO_OrderNumber);

        DataColumn dc = new DataColumn();
        //设置列的类型，此示例为string类型 
        dc.DataType = Type.GetType("System.String");
        //设置列名 
        dc.ColumnName = "型号";
        //添加列到此表中
        ds.Tables[0].Columns.Add(dc);


        DataColumn dc1 = new DataColumn();
        //设置列的类型，此示例为string类型 
        dc1.DataType = Type.GetType("System.String");
        //设置列名 
        dc1.ColumnName = "商品名称";
        //添加列到此表中
        ds.Tables[0].Columns.Add(dc1);


        DataColumn dc3 = new DataColumn();
        //设置列的类型，此示例为string类型 
        dc3.DataType = Type.GetType("System.String");
        //设置列名 
        dc3.ColumnName = "色别号";
        //添加列到此表中
        ds.Tables[0].Columns.Add(dc3);

        DataColumn dc4 = new DataColumn();
        //设置列的类型，此示例为string类型 
        dc4.DataType = Type.GetType("System.String");
        //设置列名 
        dc4.ColumnName = "颜色";
        //添加列到此表中
        ds.Tables[0].Columns.Add(dc4);


        DataColumn dc5 = new DataColumn();
        //设置列的类型，此示例为string类型 
        dc5.DataType = Type.GetType("System.String");
        //设置列名 
        dc5.ColumnName = "件数";
        //添加列到此表中
        ds.Tables[0].Columns.Add(dc5);

        DataColumn dc8 = new DataColumn();
        //设置列的类型，此示例为string类型 
        dc8.DataType = Type.GetType("System.String");
        //设置列名 
        dc8.ColumnName = "数量明细";
        //添加列到此表中
        ds.Tables[0].Columns.Add(dc8);

        DataColumn dc9 = new DataColumn();
        //设置列的类型，此示例为string类型 
        dc9.DataType = Type.GetType("System.String");
        //设置列名 
        dc9.ColumnName = "总米数";
        //添加列到此表中
        ds.Tables[0].Columns.Add(dc9);

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            int GoodID = Convert.ToInt32(dr["TOD_GoodsID"]);
            Library.BLL.B_GoodsBus goodsBus = new Library.BLL.B_GoodsBus();
            Library.Model.B_GoodsModel goodsModel = goodsBus.GetModel(GoodID);
            // If no goods record matches, every added column in that row stays DBNull. The row is
            // still bound.
            if (goodsModel != null)
            {
                dr["型号"] = goodsModel.BG_GoodsCode;
                dr["商品名称"] = goodsModel.BG_GoodsName;
                dr["色别号"] = goodsModel.BG_ColorID;
                dr["颜色"] = goodsModel.BG_ColorName;
                dr["件数"] = detailsBus.GetTOD_NumberByByGoodID(TO_OrderNumber, GoodID);
                // The order number is embedded in a filter string literal, so single quotes are
                // doubled. GoodID is an int and goes in bare.
                DataSet dsDetail = detailsBus.GetList("TOD_OrderNumber='" + TO_OrderNumber.Replace("'", "''") + "' and TOD_GoodsID=" + GoodID+"");
                string mingxi = "";
                for (int i = 0; i < dsDetail.Tables[0].Rows.Count; i++)
                {
                    // A line whose piece count is "1" shows only its meter length. Any other count
                    // is shown as length*count. For example, detail rows (12.00, 1) and (12.50, 3)
                    // produce "12+12.5+..." and "12.5*3" respectively, giving "12+12.5*3" once
                    // joined.
                    if (dsDetail.Tables[0].Rows[i]["TOD_NumberBy"].ToString().Trim() == "1"||dsDetail.Tables[0].Rows[i]["TOD_NumberBy"].ToString().Trim() == "1")
                    {
                        // GetRightFirst decides between whole-number formatting through
                        // Convert.ToInt32 and up to two decimals through "#0.##". This keeps
                        // values like 12.00 from printing their zero fraction.
                        if (!GetRightFirst(dsDetail.Tables[0].Rows[i]["TOD_MeterBy"].ToString()))
                        {
                            mingxi = mingxi + Convert.ToInt32(dsDetail.Tables[0].Rows[i]["TOD_MeterBy"]).ToString() + "+";
                        }
                        else
                        {
                            mingxi = mingxi + Convert.ToDecimal(dsDetail.Tables[0].Rows[i]["TOD_MeterBy"]).ToString("#0.##") + "+";
                        }
                    }
                    else
                    {
                        if (!GetRightFirst(dsDetail.Tables[0].Rows[i]["TOD_MeterBy"].ToString()))
                        {
                            mingxi = mingxi + Convert.ToInt32(dsDetail.Tables[0].Rows[i]["TOD_MeterBy"]).ToString() + "*" + dsDetail.Tables[0].Rows[i]["TOD_NumberBy"].ToString() + "+";
                        }
                        else
                        {
                            mingxi = mingxi + Convert.ToDecimal(dsDetail.Tables[0].Rows[i]["TOD_MeterBy"]).ToString("#0.##") + "*" + dsDetail.Tables[0].Rows[i]["TOD_NumberBy"].ToString() + "+";
                        }
                    }
                }
                // Each entry ends with "+", so the last one is cut off. With no detail rows the
                // string stays empty and the cell is blank.
                if (mingxi != "")
                {
                    mingxi = mingxi.Substring(0, mingxi.Length - 1);
                }
                dr["数量明细"] = mingxi;
                // The 件数 and 总米数 values set here are what Repeater1_ItemDataBound adds into the
                // footer totals.
                dr["总米数"] = detailsBus.GetOrderSumQuantityByGoodID(TO_OrderNumber, GoodID);
            }

        }

        // DataBind raises ItemDataBound for every item before the footer. The totals are therefore
        // complete by the time the footer is bound.
        this.Repeater1.DataSource = ds;
        this.Repeater1.DataBind();

    }

    /// <summary>
    /// Returns true when a digit after the last '.' is not '0'. A string with no '.' is checked
    /// whole, so "12" gives true. Example: "12.00" gives false and prints as 12, "12.50" gives
    /// true and prints as 12.5, "12.05" gives true and prints as 12.05.
    /// </summary>
    protected bool GetRightFirst(string num)
    {
        // When there is no '.', LastIndexOf returns -1, so the substring starts at 0.
        string strb = num.Substring(num.LastIndexOf(".") + 1);
        string sbs = strb.TrimEnd('0');
        if (sbs != "")
        {
            return true;
        }
        return false;
    }


    protected void btnPrint_Click(object sender, EventArgs e)
    {
        // Hiding the button is the only action on the print postback. Page_Load skips its loading
        // when IsPostBack is true.
        this.btnPrint.Visible = false;
    }
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header and separator items are ignored. Only data items add to the totals, and only the
        // footer displays them.
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            DataRowView dv = e.Item.DataItem as DataRowView;
            if (dv != null)
            {
                // 件数 and 总米数 stay DBNull when the goods record was not found; such a row counts
                // as 0.
                sumNum += dv["件数"].ToString() == "" ? 0 : Convert.ToInt32(dv["件数"]);
                sumMeter += dv["总米数"].ToString() == "" ? 0 : Convert.ToDecimal(dv["总米数"]);
            }
        }
        else if (e.Item.ItemType == ListItemType.Footer)
        {
            Literal ltlsumNum = e.Item.FindControl("litsumNum") as Literal;
            Literal ltlsumMeter = e.Item.FindControl("litsumMeter") as Literal;
            // FindControl returns null if the footer template lacks a literal with that ID. In
            // that case the corresponding total is simply not shown.
            if (ltlsumNum != null)
            {
                ltlsumNum.Text = sumNum.ToString();
            }
            if (ltlsumMeter != null)
            {
                ltlsumMeter.Text = WebUtility.DecimalToString2(sumMeter);
            }
        }
    }
}
