/*
 * Renders a printable purchase bill for the bill number given in the TI_InNumber request
 * parameter. On first load, Page_Load checks permission and confirms that the bill exists. It then
 * fills the header from the company settings and the bill record, picks the title from the
 * number's prefix, and binds one repeater row per distinct product. As rows bind,
 * Repeater1_ItemDataBound adds piece count, meters and money into the page fields and writes them
 * into the footer when it reaches it. The print button, on postback, marks the bill as printed and
 * hides itself.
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

public class Module_Query_InPrintBill : CheckPage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Running totals filled by Repeater1_ItemDataBound while item rows bind. They are only
    /// complete when the footer binds after every item.
    /// </summary>
    public int sumNum = 0;
    public decimal sumMeter = 0;
    public decimal sumMoney = 0;
    protected Literal litCompany;
    protected Literal litDan;
    protected Literal litAddress;
    protected Literal litTelephone;
    protected Literal litTI_InNumber;
    protected Literal litfax;
    protected Literal litTI_Created;
    protected Literal litTI_SupplierName;
    protected Panel Panel1;
    protected Repeater Repeater1;
    protected Literal litMainRemark;
    protected Button btnPrint;
    protected HtmlForm form1;
    protected void Page_Load(object sender, EventArgs e)
    {

        // Only the first request loads data. The print button's postback skips all of this.
        if (Page.IsPostBack == false)
        {
             S_UsersBus sBus = new S_UsersBus();
             // The page permission is checked before the bill is read. Without it the request goes
             // to wrong.aspx.
             if (sBus.CheckPagePermission("S005M013"))
             {

                 // TI_InNumber is "" when the parameter is absent. Both that case and a number
                 // with no bill record go to EParameter.aspx.
                 if (TI_InNumber != "")
                 {
                     T_InBus TInBus = new T_InBus();
                     // This lookup only tests that the bill exists. GetIn fetches the same record
                     // again to fill the header.
                     T_InModel TIModel = TInBus.GetModel(TI_InNumber);
                     if (TIModel != null)
                     {
                         GetCompany();
                         GetBillRemark();
                         GetIn();
                         GetInDetails();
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
    /// The request parameter is read again on every access, so each helper sees the same value
    /// without storing it.
    /// </summary>
    public string TI_InNumber
    {
        get
        {
            return WebHelper.GetStringParam(Request, "TI_InNumber", "");
        }
    }
    protected void GetCompany()
    {
        DataProtectBus dataBus = new DataProtectBus();
        DataSet ds = dataBus.GetCompany();
        // When the company table has no row, the four literals keep whatever the markup gives
        // them.
        if (ds.Tables[0].Rows.Count > 0)
        {
            litCompany.Text = HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["SC_CompanyName"].ToString());
            litAddress.Text = HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["SC_CompanyAddress"].ToString());
            litTelephone.Text = HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["SC_CompanyTel"].ToString());
            litfax.Text = HttpUtility.HtmlEncode(ds.Tables[0].Rows[0]["SC_CompanyFax"].ToString());
        }
    }
    protected void GetBillRemark()
    {
        DataProtectBus dataBus = new DataProtectBus();
        // The title comes from the text before the first '-', matched case-insensitively:
        // "cgsh-001" gives "CGSH" and the receipt title. Split always returns at least one
        // element. A prefix outside the three cases leaves litDan unchanged.
        string[] arrTypeSortID = TI_InNumber.Split(new Char[] { '-' });
        if (arrTypeSortID.Length > 0)
        {
            switch (arrTypeSortID[0].ToUpper())
            {
                case "CGSH":
                    litDan.Text = "采购收货单";
                    break;
                case "CGTH":
                    litDan.Text = "采购退货单";
                    break;
                case "BY":
                    litDan.Text = "报溢单";
                    // Only the "BY" bill hides Panel1.
                    Panel1.Visible = false;
                    break;
            }
        }
    }
    protected void GetIn()
    {
        T_InBus TInBus = new T_InBus();
        T_InModel TIModel = TInBus.GetModel(TI_InNumber);
        if (TIModel != null)
        {
            // The date is written without HTML encoding; the supplier name, number and remarks are
            // encoded.
            litTI_Created.Text = TIModel.TI_Created.ToShortDateString();
            litTI_SupplierName.Text = HttpUtility.HtmlEncode(TIModel.TI_SupplierName);
            litTI_InNumber.Text = HttpUtility.HtmlEncode(TIModel.TI_InNumber);
            // The remark line appears only when the remarks hold more than blanks.
            if (TIModel.TI_Remarks.Trim().Length > 0)
            {
                litMainRemark.Text = "备注:" + HttpUtility.HtmlEncode(TIModel.TI_Remarks);
            }
        }
    }
    protected void GetInDetails()
    {
        T_InDetailsBus bus = new T_InDetailsBus();
        // One row per distinct product on the bill. The display columns are added afterwards, so a
        // product that is missing from goods keeps them empty. The footer counts those rows as 0.
        DataSet ds = bus.GetDistinctGoodIDList(TI_InNumber);
        // All nine columns are strings, so each value is stored as formatted text.
        // Repeater1_ItemDataBound and the amount line below parse some of them back into numbers.
        DataColumn dc1 = new DataColumn();
        dc1.DataType = System.Type.GetType("System.String");
        dc1.ColumnName = "型号";
        ds.Tables[0].Columns.Add(dc1);
        DataColumn dc2 = new DataColumn();
        dc2.DataType = System.Type.GetType("System.String");
        dc2.ColumnName = "商品名称";
        ds.Tables[0].Columns.Add(dc2);
        DataColumn dc3 = new DataColumn();
        dc3.DataType = System.Type.GetType("System.String");
        dc3.ColumnName = "色别号";
        ds.Tables[0].Columns.Add(dc3);
        DataColumn dc4 = new DataColumn();
        dc4.DataType = System.Type.GetType("System.String");
        dc4.ColumnName = "颜色";
        ds.Tables[0].Columns.Add(dc4);
        DataColumn dc5 = new DataColumn();
        dc5.DataType = System.Type.GetType("System.String");
        dc5.ColumnName = "件数";
        ds.Tables[0].Columns.Add(dc5);
        DataColumn dc6 = new DataColumn();
        dc6.DataType = System.Type.GetType("System.String");
        dc6.ColumnName = "数量明细";
        ds.Tables[0].Columns.Add(dc6);
        DataColumn dc7 = new DataColumn();
        dc7.DataType = System.Type.GetType("System.String");
        dc7.ColumnName = "总米数";
        ds.Tables[0].Columns.Add(dc7);
        DataColumn dc8 = new DataColumn();
        dc8.DataType = System.Type.GetType("System.String");
        dc8.ColumnName = "单价";
        ds.Tables[0].Columns.Add(dc8);
        DataColumn dc9 = new DataColumn();
        dc9.DataType = System.Type.GetType("System.String");
        dc9.ColumnName = "金额";
        ds.Tables[0].Columns.Add(dc9);

        // Each product row triggers its own goods lookup plus several detail queries against this
        // bill.
        foreach (DataRow row in ds.Tables[0].Rows)
        {
            int GoodsID = Convert.ToInt32(row["TID_GoodsID"]);
            B_GoodsBus goodsBus = new B_GoodsBus();
            B_GoodsModel goodsModel = goodsBus.GetModel(GoodsID);
            if (goodsModel != null)
            {
                row["型号"] = goodsModel.BG_GoodsCode;
                row["商品名称"] = goodsModel.BG_GoodsName;
                row["色别号"] = goodsModel.BG_ColorID;
                row["颜色"] = goodsModel.BG_ColorName;
                // The piece count for the product passes through WebUtility.ReturnValue. The
                // footer later parses it as an int.
                row["件数"] = WebUtility.ReturnValue(bus.GetTID_InNumberyByGoodID(TI_InNumber, GoodsID).ToString());
                // Fetches this product's detail lines on the bill. Single quotes in the bill
                // number are doubled so it stays inside the SQL string literal.
                DataSet dsdetail = bus.GetList("TID_InNumber='" + TI_InNumber.Replace("'", "''") + "' and TID_GoodsID=" + GoodsID + "");
                string num = "";
                // Builds the quantity breakdown as entries joined by '+'. A TID_NumberBy of 1 or
                // -1 shows the meters alone. Values below -1 show meters*ReturnValue(count), and
                // any other value shows meters*count as stored. For example, lines (12.00, 1) and
                // (8.5, 3) give "12+8.5*3".
                for (int i = 0; i < dsdetail.Tables[0].Rows.Count; i++)
                {
                         if (dsdetail.Tables[0].Rows[i]["TID_NumberBy"].ToString().Trim() == "1")
                         {
                             // Trims whole values: "12.00" gives false and is written as "12".
                             // "12.50" gives true and is written as "12.5" by "#0.##", and
                             // "12.05" as "12.05".
                             if (!GetRightFirst(dsdetail.Tables[0].Rows[i]["TID_MeterBy"].ToString()))
                             {
                                 // GetRightFirst returned false, so every digit after the point is
                                 // zero and the int conversion loses no fraction.
                                 num += Convert.ToInt32(dsdetail.Tables[0].Rows[i]["TID_MeterBy"]).ToString() + "+";
                             }
                             else
                             {
                                 num += Convert.ToDecimal(dsdetail.Tables[0].Rows[i]["TID_MeterBy"]).ToString("#0.##") + "+";
                             }
                         }
                         else if (dsdetail.Tables[0].Rows[i]["TID_NumberBy"].ToString().Trim() == "-1")
                         {
                             if (!GetRightFirst(dsdetail.Tables[0].Rows[i]["TID_MeterBy"].ToString()))
                             {
                                 num += Convert.ToInt32(dsdetail.Tables[0].Rows[i]["TID_MeterBy"]).ToString() + "+";
                             }
                             else
                             {
                                 num += Convert.ToDecimal(dsdetail.Tables[0].Rows[i]["TID_MeterBy"]).ToString("#0.##") + "+";
                             }
                         }
                         else if (Convert.ToInt32(dsdetail.Tables[0].Rows[i]["TID_NumberBy"].ToString().Trim()) < -1)
                         {
                             if (!GetRightFirst(dsdetail.Tables[0].Rows[i]["TID_MeterBy"].ToString()))
                             {
                                 num += Convert.ToInt32(dsdetail.Tables[0].Rows[i]["TID_MeterBy"]).ToString() + "*" + WebUtility.ReturnValue(dsdetail.Tables[0].Rows[i]["TID_NumberBy"].ToString()) + "+";
                             }
                             else
                             {
                                 num += Convert.ToDecimal(dsdetail.Tables[0].Rows[i]["TID_MeterBy"]).ToString("#0.##") + "*" + WebUtility.ReturnValue(dsdetail.Tables[0].Rows[i]["TID_NumberBy"].ToString()) + "+";
                             }
                         }
                         else
                         {
                             if (!GetRightFirst(dsdetail.Tables[0].Rows[i]["TID_MeterBy"].ToString()))
                             {
                                 num += Convert.ToInt32(dsdetail.Tables[0].Rows[i]["TID_MeterBy"]).ToString() + "*" + dsdetail.Tables[0].Rows[i]["TID_NumberBy"].ToString() + "+";
                             }
                             else
                             {
                                 num += Convert.ToDecimal(dsdetail.Tables[0].Rows[i]["TID_MeterBy"]).ToString("#0.##") + "*" + dsdetail.Tables[0].Rows[i]["TID_NumberBy"].ToString() + "+";
                             }
                         }

                }
                // The trailing '+' is cut off. A product with no detail lines keeps an empty
                // breakdown.
                if (num != "")
                {

                    num = num.Substring(0, num.Length - 1);
                }
                row["数量明细"] = num;
                // Total meters are shown without sign: a zero total is written as "0", and a
                // negative total has its '-' stripped from the formatted text.
                decimal totalNum = bus.GetInSumQuantityByGoodID(TI_InNumber, GoodsID);
                if (totalNum == 0)
                {
                    row["总米数"] = "0";
                }
                else if (totalNum > 0)
                {
                    row["总米数"] = WebUtility.DecimalToString2(totalNum);
                }
                else
                {
                    row["总米数"] = WebUtility.DecimalToString2(totalNum).Replace("-", "");
                }
                // The unit price comes from the bill's purchase price for this product, formatted
                // by DecimalToString2.
                row["单价"] = WebUtility.DecimalToString2(bus.GetInPurchasePriceByGoodID(TI_InNumber, GoodsID));
                // The amount is computed from the displayed texts, not the raw decimals. It
                // therefore uses unsigned meters and the price as formatted, and both texts must
                // parse back with Convert.ToDecimal.
                decimal totalprice = Convert.ToDecimal(row["总米数"]) * Convert.ToDecimal(row["单价"]);
                if (totalprice == 0)
                {
                    row["金额"] = "0";
                }
                else if (totalprice > 0)
                {
                    row["金额"] = WebUtility.DecimalToString2(totalprice);
                }
                else
                {
                    // As with meters, a negative amount is shown with its '-' removed.
                    row["金额"] = WebUtility.DecimalToString2(totalprice).Replace("-","");
                }
            }
        }
        // DataBind raises Repeater1_ItemDataBound for every item and then for the footer, which is
        // what makes the footer totals complete.
        Repeater1.DataSource = ds;
        Repeater1.DataBind();
    }
    /// <summary>
    /// Returns true when a digit after the last '.' is not '0'. With no '.', LastIndexOf gives -1
    /// and the whole string is tested, so "5" returns true and "0" returns false.
    /// </summary>
    protected bool GetRightFirst(string num)
    {

        string val = num.Substring(num.LastIndexOf(".") + 1);
        if (val.TrimEnd('0') != "")
        {
            return true;
        }
        else
            return false;
    }
    /// <summary>
    /// Print uses a different permission code from the one that guards viewing the page.
    /// </summary>
    protected void btnPrint_Click(object sender, EventArgs e)
    {
        S_UsersBus sBus = new S_UsersBus();
        if (sBus.CheckPagePermission("S004M007F005"))
        {

            if (TI_InNumber != "")
            {
                // Sets TI_IsPrint=1 on the bill's row, matched by number with quotes doubled. The
                // button is then hidden so the same response offers no second click.
                sBus.UpdateTableFields("T_In", "TI_IsPrint=1", "TI_InNumber='" + TI_InNumber.Replace("'", "''") + "'");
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
    /// <summary>
    /// Header and separator items are ignored. Only item rows add to the totals, and only the
    /// footer writes them out.
    /// </summary>
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            DataRowView row = e.Item.DataItem as DataRowView;
            if (row != null)
            {
                // 件数 comes from WebUtility.ReturnValue and must parse as an int here, or Convert
                // throws; a row whose product is missing from goods is empty and counts as 0.
                sumNum += row["件数"].ToString() == "" ? 0 : Convert.ToInt32(row["件数"]);
                // Meters and money are parsed back from their display text. Since those texts
                // carry no sign, the totals add magnitudes.
                sumMeter += row["总米数"].ToString() == "" ? 0 : Convert.ToDecimal(row["总米数"]);
                sumMoney += row["金额"].ToString() == "" ? 0 : Convert.ToDecimal(row["金额"]);
            }
        }
        else if (e.Item.ItemType == ListItemType.Footer)
        {
            // Each footer literal is looked up by ID, and one missing from the template is simply
            // not filled.
            Literal litsumNum = e.Item.FindControl("litsumNum") as Literal;
            Literal litsumMeter = e.Item.FindControl("litsumMeter") as Literal;
            Literal litsumMoney = e.Item.FindControl("litsumMoney") as Literal;
            Literal litsumMoneyBig = e.Item.FindControl("litsumMoneyBig") as Literal;
            if (litsumNum != null)
            {
                litsumNum.Text = sumNum.ToString();
            }
            if (litsumMeter != null)
            {
                litsumMeter.Text = WebUtility.DecimalToString2(sumMeter);
            }
            if (litsumMoney != null)
            {
                litsumMoney.Text = WebUtility.DecimalToString2(sumMoney);
            }

            if (litsumMoneyBig != null)
            {
                // The uppercase form is made from the same sumMoney shown in litsumMoney.
                litsumMoneyBig.Text = VTSoft.Utility.StrToDaxie.ConvertToCn(sumMoney);//人民币转大写
            }
        }
    }
}
