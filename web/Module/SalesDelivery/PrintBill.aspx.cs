/*
 * Renders a printable delivery-type bill for the order number given in the TO_OutNumber request
 * parameter. On the first request, Page_Load checks a page permission and the order's existence,
 * transferring away on failure. It then fills company literals, the bill title from the number's
 * prefix, the header fields and a detail table built per distinct goods ID. As the Repeater binds
 * that table, Repeater1_ItemDataBound adds each row's piece count, meters and amount into the
 * page's sum fields and writes the totals into the footer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Library.BLL;
using Library.Model;
using VTSoft.Utility;

public class Module_Query_OutPrintBill : CheckPage
{
    protected Literal litCompany;
    protected Literal litDan;
    protected Literal litAddress;
    protected Literal litTelephone;
    protected Literal litTO_OutNumber;
    protected Literal litfax;
    protected Literal litTO_Created;
    protected Literal litTO_CustomerName;
    protected Panel Panel1;
    protected Repeater Repeater1;
    protected Literal litMainRemark;
    protected Button btnPrint;
    protected HtmlForm form1;

    //明细数据合计用
    public Int32 sumNum = 0;
    /// <summary>
    /// sumNum, sumMeter and sumMoney are running totals filled only during Repeater1 binding; each
    /// request gets a new page instance, so they start at zero.
    /// </summary>
    public Decimal sumMeter = 0;
    public Decimal sumMoney = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            #region 检查权限
            S_UsersBus sBus = new S_UsersBus();
            // If the user lacks the page permission, Server.Transfer hands the request to
            // wrong.aspx and ends this page's processing, so nothing below runs.
            bool flag = sBus.CheckPagePermission("S005M012");
            if (flag == false)
            {
                Server.Transfer("~/wrong.aspx");
            }
            #endregion

            #region 检查引入参数是否正确
            if (TO_OutNumber != "")
            {
                T_OutBus bll = new T_OutBus();
                T_OutModel model = bll.GetModel(TO_OutNumber);
                // A valid order triggers four fill steps in turn, each writing its own controls;
                // the detail step binds the Repeater, which produces the totals.
                if (model != null)//判断单号是否正确
                {
                    //公司和标题
                    GetCompany();
                    //单据标题赋值
                    GetBillRemark();
                    //取单据信息
                    GetOut();
                    //取单据明细信息
                    GetOutDetails();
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
            #endregion

        }
    }

    #region 引入参数
    /// <summary>
    /// 单号
    /// </summary>
    public string TO_OutNumber
    {
        get
        {
            // Each access reads the request parameter again, with an empty string as the fallback
            // argument.
            return WebHelper.GetStringParam(Request, "TO_OutNumber", "");
        }
    }
    #endregion

    #region 公司基本信息
    protected void GetCompany()
    {
        DataProtectBus pbus = new DataProtectBus();
        DataSet ds = pbus.GetCompany();
        // Only the first company row is used; with no rows the company literals stay empty.
        if (ds.Tables[0].Rows.Count > 0)
        {
            litCompany.Text = ds.Tables[0].Rows[0]["SC_CompanyName"].ToString();
            litAddress.Text = ds.Tables[0].Rows[0]["SC_CompanyAddress"].ToString();
            litTelephone.Text = ds.Tables[0].Rows[0]["SC_CompanyTel"].ToString();
            litfax.Text = ds.Tables[0].Rows[0]["SC_CompanyFax"].ToString();
        }
    }
    #endregion

    #region 根据单号分离并得到标识赋值
    /// <summary>
    /// 根据单号前缀为单据标题赋值
    /// </summary>
    protected void GetBillRemark()
    {
        DataProtectBus pbus = new DataProtectBus();
        //分离单号
        string[] strarray = TO_OutNumber.Split('-');
        if (strarray.Length > 0)
        {
            // A prefix matching no case leaves litDan unchanged.
            switch (strarray[0].ToUpper())
            {
                case "XSFH":
                    litDan.Text = "销售发货单";
                    break;
                case "XSTH":
                    litDan.Text = "销售退货单";
                    break;
                case "XJXS":
                    litDan.Text = "现金销售单";
                    break;
                case "XJXSTH":
                    litDan.Text = "现金销售退货单";
                    break;
                case "YP":
                    litDan.Text = "样品单";
                    break;
                case "BS":
                    litDan.Text = "报损单";
                    //报损单不打印单位名称
                    Panel1.Visible = false;
                    break;
            }
        }
    }
    #endregion


    #region 根据查询条件绑定出库记录表
    /// <summary>
    /// 根据查询条件绑定出库记录表
    /// </summary>
    protected void GetOut()
    {
        T_OutBus bll = new T_OutBus();
        // The model is fetched again here, separately from the existence check in Page_Load.
        T_OutModel model = bll.GetModel(TO_OutNumber);
        if (model != null)
        {
            // The date keeps only its date part, in the server's short-date format.
            litTO_Created.Text = model.TO_Created.ToShortDateString();
            litTO_CustomerName.Text = model.TO_CustomerName;
            litTO_OutNumber.Text = model.TO_OutNumber;
            //主单备注不为空时
            if (model.TO_Remarks.Trim().Length > 0)
            {
                // The remark line is shown only when the remark is not blank.
                litMainRemark.Text = "备注:" + model.TO_Remarks;
            }
        }
    }
    #endregion

    #region 出库单明细
    protected void GetOutDetails()
    {
        T_OutDetailsBus bll = new T_OutDetailsBus();
        // One row per distinct goods ID on the order. The nine columns added below are all
        // strings, so the Repeater shows preformatted text and the footer sums parse it back.
        DataSet dis = bll.GetDistinctGoodIDList(TO_OutNumber);
        //添加辅助字段
        //型号
        DataColumn dccode = new DataColumn();
        dccode.DataType = System.Type.GetType("System.String");
        dccode.ColumnName = "型号";
        dis.Tables[0].Columns.Add(dccode);

        //商品名称
        DataColumn dcname = new DataColumn();
        dcname.DataType = System.Type.GetType("System.String");
        dcname.ColumnName = "商品名称";
        dis.Tables[0].Columns.Add(dcname);

        //色别号
        DataColumn dcno = new DataColumn();
        dcno.DataType = System.Type.GetType("System.String");
        dcno.ColumnName = "色别号";
        dis.Tables[0].Columns.Add(dcno);

        //颜色
        DataColumn dccolorname = new DataColumn();
        dccolorname.DataType = System.Type.GetType("System.String");
        dccolorname.ColumnName = "颜色";
        dis.Tables[0].Columns.Add(dccolorname);

        //件数
        DataColumn dcnumber = new DataColumn();
        dcnumber.DataType = System.Type.GetType("System.String");
        dcnumber.ColumnName = "件数";
        dis.Tables[0].Columns.Add(dcnumber);

        //数量明细
        DataColumn dcmeternumber = new DataColumn();
        dcmeternumber.DataType = System.Type.GetType("System.String");
        dcmeternumber.ColumnName = "数量明细";
        dis.Tables[0].Columns.Add(dcmeternumber);

        //总米数
        DataColumn dcSumQuantity = new DataColumn();
        dcSumQuantity.DataType = System.Type.GetType("System.String");
        dcSumQuantity.ColumnName = "总米数";
        dis.Tables[0].Columns.Add(dcSumQuantity);

        //销售单价
        DataColumn dcSalePrice = new DataColumn();
        dcSalePrice.DataType = System.Type.GetType("System.String");
        dcSalePrice.ColumnName = "单价";
        dis.Tables[0].Columns.Add(dcSalePrice);

        //金额
        DataColumn dcMoney = new DataColumn();
        dcMoney.DataType = System.Type.GetType("System.String");
        dcMoney.ColumnName = "金额";
        dis.Tables[0].Columns.Add(dcMoney);

        foreach (DataRow dr in dis.Tables[0].Rows)
        {
            int GoodID = Convert.ToInt32(dr["TOD_GoodsID"]);

            #region 型号、商品名称
            B_GoodsBus gbus = new B_GoodsBus();
            B_GoodsModel gmodel = gbus.GetModel(GoodID);
            // This block fills every added column, despite where the region markers sit. Goods not
            // found leave all of them DBNull, which prints as an empty string and counts as zero
            // in the footer sums.
            if (gmodel != null)
            {
                dr["型号"] = gmodel.BG_GoodsCode;
                dr["商品名称"] = gmodel.BG_GoodsName;
                dr["色别号"] = gmodel.BG_ColorID;
                dr["颜色"] = gmodel.BG_ColorName;
            #endregion

                #region 件数  
                dr["件数"] = WebUtility.ReturnValue(bll.GetTOD_OutNumberByByGoodID(TO_OutNumber, GoodID).ToString());
                #endregion

                #region 数量明细
                // Fetches every detail line of this goods on this order; the quantity breakdown
                // string is built from them in row order.
                DataSet dis1 = bll.GetList("TOD_OutNumber='" + TO_OutNumber.Replace("'", "''") + "' and TOD_GoodsID=" + GoodID + "");
                String meterNumber = "";
                for (int i = 0; i < dis1.Tables[0].Rows.Count; i++)
                {
                    #region 正数
                    // A TOD_NumberBy of 1 or -1 adds just the meter value. GetRightFirst decides
                    // between integer and up-to-two-decimal formatting.
                    if (dis1.Tables[0].Rows[i]["TOD_NumberBy"].ToString().Trim() == "1")
                    {
                        if (GetRightFirst(dis1.Tables[0].Rows[i]["TOD_MeterBy"].ToString()) == false)
                        {
                            meterNumber += Convert.ToInt32(dis1.Tables[0].Rows[i]["TOD_MeterBy"]) + "+";
                        }
                        else
                        {
                            meterNumber += Convert.ToDecimal(dis1.Tables[0].Rows[i]["TOD_MeterBy"]).ToString("#0.##") + "+";
                        }
                    }
                    #endregion
                    #region 负数
                    else if (dis1.Tables[0].Rows[i]["TOD_NumberBy"].ToString().Trim() == "-1")
                    {
                        if (GetRightFirst(dis1.Tables[0].Rows[i]["TOD_MeterBy"].ToString()) == false)
                        {
                            meterNumber += Convert.ToInt32(dis1.Tables[0].Rows[i]["TOD_MeterBy"]) + "+";
                        }
                        else
                        {
                            meterNumber += Convert.ToDecimal(dis1.Tables[0].Rows[i]["TOD_MeterBy"]).ToString("#0.##") + "+";
                        }
                    }
                    #endregion
                    #region 小于-1
                    else if (Convert.ToInt32(dis1.Tables[0].Rows[i]["TOD_NumberBy"].ToString().Trim()) < -1)
                    {
                        if (GetRightFirst(dis1.Tables[0].Rows[i]["TOD_MeterBy"].ToString()) == false)
                        {
                            meterNumber += Convert.ToInt32(dis1.Tables[0].Rows[i]["TOD_MeterBy"]) + "*" + WebUtility.ReturnValue(dis1.Tables[0].Rows[i]["TOD_NumberBy"].ToString()) + "+";
                        }
                        else
                        {
                            meterNumber += Convert.ToDecimal(dis1.Tables[0].Rows[i]["TOD_MeterBy"]).ToString("#0.##") + "*" + WebUtility.ReturnValue(dis1.Tables[0].Rows[i]["TOD_NumberBy"].ToString()) + "+";
                        }
                    }
                    #endregion
                    else
                    {
                        // Other values, such as 0 or 3, are appended raw. For example, lines (1,
                        // 30.00) and (3, 25.5) build "30+25.5*3+".
                        if (GetRightFirst(dis1.Tables[0].Rows[i]["TOD_MeterBy"].ToString()) == false)
                        {
                            meterNumber += Convert.ToInt32(dis1.Tables[0].Rows[i]["TOD_MeterBy"]) + "*" + dis1.Tables[0].Rows[i]["TOD_NumberBy"] + "+";
                        }
                        else
                        {
                            meterNumber += Convert.ToDecimal(dis1.Tables[0].Rows[i]["TOD_MeterBy"]).ToString("#0.##") + "*" + dis1.Tables[0].Rows[i]["TOD_NumberBy"] + "+";
                        }
                    }
                }
                #region 去掉最后一个＋
                if (meterNumber != "")
                {
                    // Drops the trailing "+", so the example becomes "30+25.5*3"; a goods with no
                    // lines keeps an empty string.
                    meterNumber = meterNumber.Substring(0, meterNumber.Length - 1);
                }
                #endregion
                dr["数量明细"] = meterNumber;
                #endregion

                #region 总米数、单价、金额
                // This local hides the sumMeter field. It only fills this row's column; the field
                // is summed later from that column.
                Decimal sumMeter = bll.GetOutSumQuantityByGoodID(TO_OutNumber, GoodID);
                if (sumMeter == 0)
                {
                    dr["总米数"] = "0";
                }
                else if (sumMeter > 0)
                {
                    dr["总米数"] = WebUtility.DecimalToString2(sumMeter);
                }
                else
                {
                    // A negative total is stored without its minus sign, so the column always
                    // holds a non-negative figure.
                    dr["总米数"] = WebUtility.DecimalToString2(sumMeter).Replace("-", "");
                }

                dr["单价"] = WebUtility.DecimalToString2(bll.GetOutSalePriceByGoodID(TO_OutNumber, GoodID));
                // The amount is computed from the formatted meter and price strings, so it uses
                // the values as displayed rather than the raw decimals.
                Decimal money = (Convert.ToDecimal(dr["总米数"]) * Convert.ToDecimal(dr["单价"]));
                if (money == 0)
                {
                    dr["金额"] = "0";
                }
                else if (money > 0)
                {
                    dr["金额"] = WebUtility.DecimalToString2(money);
                }
                else
                {
                    // As with meters, a negative amount is stored without its minus sign.
                    dr["金额"] = WebUtility.DecimalToString2(money).Replace("-", "");
                }
                #endregion
            }
        }
        Repeater1.DataSource = dis;
        Repeater1.DataBind();
    }
    #endregion

    #region 米数正数
    //判断米数小数部分是否全为0(true:不是整数;false:整数)
    protected Boolean GetRightFirst(string num)
    {
        // Looks only at the text after the last '.'. For "12.50", "50" trims to "5", so the result
        // is true; for "12.00", "00" trims to empty, so it is false. Text with no '.' is examined
        // whole, so "12" returns true and "0" returns false.
        string str = num.Substring(num.LastIndexOf(".") + 1);
        if (str.TrimEnd('0') != "")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion	

    #region 打印按钮
    /// <summary>
    /// 打印按钮
    /// </summary>
    protected void btnPrint_Click(object sender, EventArgs e)
    {
        // Hiding the button on this postback keeps it out of the re-rendered page.
        btnPrint.Visible = false;
    }
    #endregion

    #region 计算合计数量、总米数、金额
    protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Data rows are bound before the footer, so the sums are complete by the time the footer
        // branch runs.
        if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
        {
            DataRowView drv = e.Item.DataItem as DataRowView;

            if (drv != null)
            {
                // Empty cells, including those of goods not found, add zero.
                sumNum += drv["件数"].ToString() == "" ? 0 : Convert.ToInt32(drv["件数"]);
                sumMeter += drv["总米数"].ToString() == "" ? 0 : Convert.ToDecimal(drv["总米数"]);
                sumMoney += drv["金额"].ToString() == "" ? 0 : Convert.ToDecimal(drv["金额"]);
            }
        }
        else if (e.Item.ItemType == ListItemType.Footer)
        {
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
                // The amount is also written out in Chinese capital numerals by
                // StrToDaxie.ConvertToCn.
                litsumMoneyBig.Text = VTSoft.Utility.StrToDaxie.ConvertToCn(sumMoney);
            }

        }
    }
    #endregion

}
