/*
 * Renders a printable shipment notice for the ship number in the query string and blocks
 * reprinting once it has been marked as printed. On the first request, Page_Load checks the page
 * permission, loads the notice and stops if its printed flag is set. Otherwise it fills the
 * company header, the notice header and a repeater of per-goods lines. Repeater1_ItemDataBound
 * adds up the piece and meter totals and writes them into the footer. The print button's handler
 * sets the printed flag in T_ShipNotice, so later loads refuse until the flag is reset.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VTSoft.Utility;
using Library.BLL;
using Library.Model;
using System.Data.SqlClient;
public class Module_ShipNoticeManage_PrintBill : CheckPage
{
    protected Literal litCompany;
    protected Literal litAddress;
    protected Literal litTelephone;
    protected Literal litTSN_ShipNumber;
    protected Literal litfax;
    protected Literal litTSN_Created;
    protected Literal litTSN_CustomerName;
    protected Repeater Repeater1;
    protected Literal litMainRemark;
    protected Button btnPrint;
    protected HtmlForm form1;
    /// <summary>
    /// Running totals that Repeater1_ItemDataBound adds to for each item and writes out in the
    /// footer; a new page instance is created for each request, so they start at zero every time.
    /// </summary>
    public int sumNum = 0;
    public decimal sumMeter = 0;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only the first GET builds the bill; a postback from btnPrint skips this block, and
        // btnPrint_Click does its own checks.
        if (!IsPostBack)
        {
            S_UsersBus bllUsers = new S_UsersBus();
            if (bllUsers.CheckPagePermission("S004M003F005"))
            {

                // GetStringParam returns "" when the parameter is absent, so an empty value means
                // no ship number was supplied.
                if (TSN_ShipNumber != "")
                {
                    T_ShipNoticeBus bllShipNotice_P = new T_ShipNoticeBus();
                    Library.Model.T_ShipNoticeModel modelShipNotice_P = bllShipNotice_P.GetModel(TSN_ShipNumber);
                    if (modelShipNotice_P != null)
                    {


                        // The flag is set to 1 by btnPrint_Click and set back to 0 by PrintClear,
                        // so each notice prints once per reset; Response.End stops the page from
                        // rendering any further.
                        if (modelShipNotice_P.TSN_IsPrint == true)
                        {
                            Response.Write("请不要重复打印");
                            Response.End();
                            return;
                        }


                        this.GetCompany();
                        this.GetShipNotice();
                        GetShipNoticeDetails();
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
    /// Read from the request on every access and shared by every loader and handler on this page.
    /// </summary>
    public string TSN_ShipNumber
    {
        get
        {
            return WebHelper.GetStringParam(this.Request, "TSN_ShipNumber", "");
                
        }
    }
    protected void GetCompany()
    {

        //获取公司资料
        DataProtectBus bllDataProtect = new DataProtectBus();
        DataSet ds = bllDataProtect.GetCompany();
        // Only the first row is used; with no rows the four literals keep whatever text the markup
        // gives them.
        if (ds.Tables[0].Rows.Count > 0)
        {
            //公司中文名称
            this.litCompany.Text = ds.Tables[0].Rows[0]["SC_CompanyName"].ToString();
            this.litAddress.Text = ds.Tables[0].Rows[0]["SC_CompanyAddress"].ToString();
            this.litTelephone.Text = ds.Tables[0].Rows[0]["SC_CompanyTel"].ToString();
            this.litfax.Text = ds.Tables[0].Rows[0]["SC_CompanyFax"].ToString();

        }

    }
    protected void GetShipNotice()
    {

        T_ShipNoticeBus bllShipNotice = new T_ShipNoticeBus();
        // The model is fetched again by the same ship number that Page_Load already confirmed
        // exists.
        Library.Model.T_ShipNoticeModel modelShipNotice = bllShipNotice.GetModel(TSN_ShipNumber);
        if (modelShipNotice != null)
        {
            //制单日期和单号
            this.litTSN_Created.Text = modelShipNotice.TSN_Created.ToShortDateString();
            this.litTSN_CustomerName.Text = modelShipNotice.TSN_CustomerName;
            this.litTSN_ShipNumber.Text = modelShipNotice.TSN_ShipNumber;
            // A blank or whitespace-only remark leaves litMainRemark unset, so no remark label is
            // shown.
            if (modelShipNotice.TSN_Remarks.Trim().Length > 0)
            {
                this.litMainRemark.Text = "备注:" + modelShipNotice.TSN_Remarks;
            }






        }


    }
    protected void GetShipNoticeDetails()
    {
        T_ShipNoticeDetailsBus bllShipNoticeDetails = new T_ShipNoticeDetailsBus();
        DataSet ds = bllShipNoticeDetails.GetDistinctGoodIDList(TSN_ShipNumber);

        // Seven string columns are appended so the repeater template can bind them by name; the
        // loop below fills them for each row.
        DataColumn column = new DataColumn();
        column.DataType = System.Type.GetType("System.String");
        column.ColumnName = "型号";
        ds.Tables[0].Columns.Add(column);

        DataColumn columnGoodsName = new DataColumn();
        columnGoodsName.DataType = System.Type.GetType("System.String");
        columnGoodsName.ColumnName = "商品名称";
        ds.Tables[0].Columns.Add(columnGoodsName);

        DataColumn columnColorPY = new DataColumn();
        columnColorPY.DataType = System.Type.GetType("System.String");
        columnColorPY.ColumnName = "色别号";
        ds.Tables[0].Columns.Add(columnColorPY);


        DataColumn columnColorCN = new DataColumn();
        columnColorCN.DataType = System.Type.GetType("System.String");
        columnColorCN.ColumnName = "颜色";
        ds.Tables[0].Columns.Add(columnColorCN);

        DataColumn columnTSND_NumberBy = new DataColumn();
        columnTSND_NumberBy.DataType = System.Type.GetType("System.String");
        columnTSND_NumberBy.ColumnName = "件数";
        ds.Tables[0].Columns.Add(columnTSND_NumberBy);

        DataColumn columnMeter = new DataColumn();
        columnMeter.DataType = System.Type.GetType("System.String");
        columnMeter.ColumnName = "数量明细";
        ds.Tables[0].Columns.Add(columnMeter);
        //总米数
        DataColumn columnTSND_Meter = new DataColumn();
        columnTSND_Meter.DataType = System.Type.GetType("System.String");
        columnTSND_Meter.ColumnName = "总米数";
        ds.Tables[0].Columns.Add(columnTSND_Meter);



        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            
            int goodid = Convert.ToInt32(dr["TSND_GoodsID"]);
            B_GoodsBus bllGoodsBus = new B_GoodsBus();
            Library.Model.B_GoodsModel modelGoods = bllGoodsBus.GetModel(goodid);
            // When the goods record is missing, the added columns stay empty for that row.
            if (modelGoods != null)
            {
                dr["型号"] = modelGoods.BG_GoodsCode;
                dr["商品名称"] = modelGoods.BG_GoodsName;
                dr["色别号"] = modelGoods.BG_ColorID;
                dr["颜色"] = modelGoods.BG_ColorName;

                dr["件数"] = bllShipNoticeDetails.GetTSND_ShipNumberByByGoodID(TSN_ShipNumber, goodid);

                // Gets this goods' detail rows for the notice; the ship number is embedded in the
                // filter text with single quotes doubled.
                DataSet dsDetail = bllShipNoticeDetails.GetList("TSND_ShipNumber='" + TSN_ShipNumber.Replace("'", "''") + "' and TSND_GoodsID=" + goodid + "");

                string num = "";
                for (int i = 0; i < dsDetail.Tables[0].Rows.Count; i++)
                {
                    // Each detail row adds "meter" when its count is 1 and "meter*count"
                    // otherwise, each followed by '+'. For example, rows (50, 1) and (30.5, 2)
                    // build "50+30.5*2+".
                    if (dsDetail.Tables[0].Rows[i]["TSND_NumberBy"].ToString().Trim() == "1")
                    {
                        if (!GetRightFirst(dsDetail.Tables[0].Rows[i]["TSND_MeterBy"].ToString()))
                        {
                            num = num + Convert.ToInt32(dsDetail.Tables[0].Rows[i]["TSND_MeterBy"]).ToString() + "+";
                        }
                        else
                        {
                            num = num + Convert.ToDecimal(dsDetail.Tables[0].Rows[i]["TSND_MeterBy"]).ToString("#0.##") + "+";
                        }
                    }
                    else
                    {
                        if (!GetRightFirst(dsDetail.Tables[0].Rows[i]["TSND_MeterBy"].ToString()))
                        {

                            num = num + Convert.ToInt32(dsDetail.Tables[0].Rows[i]["TSND_MeterBy"]).ToString() + "*" + dsDetail.Tables[0].Rows[i]["TSND_NumberBy"].ToString() + "+";

                        }
                        else
                        {
                            num = num + Convert.ToDecimal(dsDetail.Tables[0].Rows[i]["TSND_MeterBy"]).ToString("#0.##") + "*" + dsDetail.Tables[0].Rows[i]["TSND_NumberBy"].ToString() + "+";

                        }
                        

                      
                    }
                }

                if (num != "")
                {
                    // Removes the trailing '+' left by the loop; an empty result stays empty.
                    num = num.Substring(0, num.Length - 1);
                }
                dr["数量明细"] = num; 
                
                dr["总米数"] = bllShipNoticeDetails.GetShipSumQuantityByGoodID(TSN_ShipNumber, goodid); 

            }
        }




        // Binding fires Repeater1_ItemDataBound for each row and then for the footer, which is how
        // the totals are produced.
        Repeater1.DataSource = ds;
        Repeater1.DataBind();


    }
    /// <summary>
    /// Returns true when the text after the last '.' still has something left once trailing zeros
    /// are trimmed, and the caller then uses decimal formatting. "12.50" gives "5" (true, shown as
    /// 12.5), while "12.00" gives "" (false, shown as 12). Without a '.', the whole string is
    /// checked, so "12" is true and "0" is false.
    /// </summary>
    protected bool GetRightFirst(string num)
    {
        string numBack = num.Substring(num.LastIndexOf(".") + 1);
        if (numBack.TrimEnd('0') != "")
        {
         return true;
        }
        return false;
    }
   

    protected void btnPrint_Click(object sender, EventArgs e)
    {
        S_UsersBus bllUsers = new S_UsersBus();
        // A postback does not run the permission check in Page_Load, so the click handler repeats
        // it.
        if (bllUsers.CheckPagePermission("S004M003F005"))
        {

            if (TSN_ShipNumber != "")
            {
                // Marks the notice as printed and hides the button; any later load of the page
                // shows the repeat-print message instead.
                bllUsers.UpdateTableFields("T_ShipNotice", "TSN_IsPrint=1", "TSN_ShipNumber='" + TSN_ShipNumber.Replace("'", "''") + "'");
                btnPrint.Visible = false;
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
    protected void Repeater1_ItemDataBound(Object sender, RepeaterItemEventArgs e)
    {
        // Item and alternating rows add their piece count and meter total; the footer, bound after
        // all items, receives the sums.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            DataRowView rowv = e.Item.DataItem as DataRowView;
            if (rowv != null)
            {
                sumNum += Convert.ToInt32(rowv["件数"]);
                sumMeter += Convert.ToDecimal(rowv["总米数"]);
            }
        }
        else if (e.Item.ItemType == ListItemType.Footer)
        {
            // The footer literals are looked up by ID, and any that the template lacks are
            // skipped.
            Literal litsumNum = e.Item.FindControl("litsumNum") as Literal;
            Literal litsumMeter = e.Item.FindControl("litsumMeter") as Literal;

            if (litsumNum != null)
            {
                litsumNum.Text = sumNum.ToString();
            }
            if (litsumMeter != null)
            {
                litsumMeter.Text = sumMeter.ToString();

            }
        }
    }
}
