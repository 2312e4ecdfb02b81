/*
 * Adds a new record for an existing goods code with its own colour fields, or updates an existing
 * record, from a form of colour, factory code, price and stock inputs. On the first load Page_Load
 * needs a non-empty BG_GoodsCode and the S003M004F002 permission. btnAdd_Click repeats the
 * permission check and chooses by whether BG_GoodsID is in the query string: with it, IsExist
 * guards UpdateColor; without it, shared fields are copied from the record GetModelByDistinct
 * returns and a new record is added.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using VTSoft.Utility;
using Library.BLL;
using Library.Model;
using Wuqi.Webdiyer;

public class Module_ProductManage_NewProduct : CheckPage, IRequiresSessionState
{
    protected TextBox txtBG_ColorID;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected TextBox txtBG_ColorName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtBG_FactoryCode;
    protected TextBox txtBG_LowPrice;
    protected RangeValidator RangeValidator2;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected TextBox txtBG_OutPrice;
    protected RangeValidator RangeValidator1;
    protected RequiredFieldValidator RequiredFieldValidator4;
    protected TextBox txtBG_LowStock;
    protected RangeValidator RangeValidator3;
    protected TextBox txtBG_HighStock;
    protected RangeValidator RangeValidator4;
    protected RadioButtonList rblBG_StockAlarm;
    protected Button btnAdd;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (BG_GoodsCode != "")
            {
                //检查权限
                S_UsersBus userBus = new S_UsersBus();
                if (!userBus.CheckPagePermission("S003M004F002"))
                {
                    Server.Transfer("~/wrong.aspx");
                    return;
                }
            }
            else
            {
                Server.Transfer("~/EParameter.aspx");
            }
        }
    }

    public string BG_GoodsCode
    {
        get
        {
            return WebHelper.GetStringParam(Request, "BG_GoodsCode", "");
        }
    }


    protected void btnAdd_Click(object sender, EventArgs e)
    {
        //检查权限
        S_UsersBus userBus = new S_UsersBus();
        // Page_Load checks only on the first request, so the check is repeated for the postback
        // that runs this handler.
        if (!userBus.CheckPagePermission("S003M004F002"))
        {
            Server.Transfer("~/wrong.aspx");
            return;
        }

        // BG_GoodsID in the query string selects update mode; this branch always returns, whether
        // or not IsExist passed.
        if (Request.QueryString["BG_GoodsID"] != null)
        {
            if (IsExist())
            {
                int goodsId = Request.QueryString["BG_GoodsID"] == null ? 0 : int.Parse(Request.QueryString["BG_GoodsID"]);
                UpdateColor(goodsId);
                // The redirect URL carries the URL-encoded code and the same ID, so the reloaded
                // page stays in update mode.
                Alert.Show("更新成功！", "NewProduct.Aspx?BG_GoodsCode=" + HttpUtility.UrlEncode(BG_GoodsCode) + "&BG_GoodsID=" + goodsId, "");
                btnAdd.Enabled = false;
            }
            return;
        }

        B_GoodsBus bll = new B_GoodsBus();
        // Name, spell, supplier, picture, unit, roller number and remarks come from this record;
        // colour, factory code, prices, stock and alarm come from the form. A null result skips to
        // the failure alert.
        Library.Model.B_GoodsModel gm = bll.GetModelByDistinct(BG_GoodsCode);
        B_GoodsModel m = new B_GoodsModel();
        if (gm != null)
        {
            //基本信息
            m.BG_GoodsCode = gm.BG_GoodsCode;
            m.BG_GoodsName = gm.BG_GoodsName;

            m.BG_GoodsSpell = gm.BG_GoodsSpell;  //商品拼音
            m.BG_SupplierID = gm.BG_SupplierID;
            m.BG_SupplierName = gm.BG_SupplierName;

            m.BG_GoodsPic = gm.BG_GoodsPic;  //图片
            m.BG_ColorID = txtBG_ColorID.Text.Trim();
            m.BG_ColorName = txtBG_ColorName.Text.Trim();
            m.BG_UnitName = gm.BG_UnitName;  //单位名称
            m.BG_GoodsID = 0;
            // A factory code that ExistsBG_FactoryCode reports as taken is stored as empty rather
            // than rejected; the ID passed is 0, set just above.
            if (txtBG_FactoryCode.Text.Trim() != "")
            {
                if (bll.ExistsBG_FactoryCode(m.BG_GoodsID, txtBG_FactoryCode.Text.Trim()))
                {
                    m.BG_FactoryCode = "";
                }
                else
                {
                    m.BG_FactoryCode = txtBG_FactoryCode.Text.Trim();
                }
            }
            else
            {
                m.BG_FactoryCode = "";
            }
            m.BG_RollerNumber = gm.BG_RollerNumber;
            decimal financialNum = 1M;

            decimal highNum = 10000M;

            // A price is assigned only when TryParse succeeds; text such as "abc" leaves the
            // model's value as created.
            if (decimal.TryParse(txtBG_LowPrice.Text.Trim(), out financialNum))
            {
                m.BG_LowPrice = financialNum;
            }
            if (decimal.TryParse(txtBG_OutPrice.Text.Trim(), out financialNum))
            {
                m.BG_OutPrice = financialNum;
            }

            //库存量
            if (txtBG_LowStock.Text.Trim().Length > 0)
            {
                // Empty text defaults to 100 here and 10000 for high stock; non-empty text that
                // does not parse leaves the value unset, so "" gives 100 but "x" gives no
                // assignment.
                if (decimal.TryParse(txtBG_LowStock.Text.Trim(), out financialNum))
                {
                    m.BG_LowStock = financialNum;
                }
            }
            else
            {
                m.BG_LowStock = 100M;
            }

            if (txtBG_HighStock.Text.Trim().Length > 0)
            {
                if (decimal.TryParse(txtBG_HighStock.Text.Trim(), out highNum))
                {
                    m.BG_HighStock = highNum;
                }
            }
            else
            {
                m.BG_HighStock = 10000M;
            }
            // SelectedValue is an empty string when no item is selected.
            m.BG_StockAlarm = rblBG_StockAlarm.SelectedValue;

            //基本信息
            m.BG_Created = DateTime.Now;
            m.BG_CreatedBy = User.Identity.Name;

            m.BG_GoodTypeID = 0; //商品类型
            m.BG_InPrice = 0;  //进货价格
            m.BG_Modified = DateTime.Now;
            m.BG_ModifiedBy = User.Identity.Name;
            m.BG_Remarks = gm.BG_Remarks;
            // Add returns the new record's ID; 0 or less counts as failure and falls through to
            // the failure alert.
            int goodsID = bll.Add(m);
            if (goodsID > 0)
            {
                // A history row is written only when both prices are above 0, recording the out
                // price as the sale price of the new ID.
                if (m.BG_LowPrice > 0 && m.BG_OutPrice > 0)
                {
                    B_HistorySalePriceBus pbus = new B_HistorySalePriceBus();
                    B_HistorySalePriceModel pm = new B_HistorySalePriceModel();
                    pm.BHSP_AddTime = DateTime.Now;
                    pm.BHSP_Created = DateTime.Now;
                    pm.BHSP_CreatedBy = User.Identity.Name;
                    pm.BHSP_GoodsID = goodsID;
                    pm.BHSP_SalePrice = m.BG_OutPrice;
                    pm.BHSP_UserID = User.Identity.Name;
                    pbus.Add(pm);
                }
                // Returning here keeps the failure alert below from running after the success
                // script.
                Response.Write("<script>alert('商品信息添加成功');window.location='Close.htm'</script>"); 
                return;
            }
        }
        Alert.Show("商品信息添加失败");
    }

    /// <summary>
    /// 是否存在
    /// </summary>
    /// <returns></returns>
    protected bool IsExist()
    {
        // These tests use the untrimmed text, so a value of only spaces passes.
        if (txtBG_ColorID.Text == "")
        {
            Alert.Show("请输入色号");
            return false;
        }
        if (txtBG_ColorName.Text == "")
        {
            Alert.Show("请输入颜色");
            return false;
        }

        B_GoodsBus goodsBus = new B_GoodsBus();
        // Single quotes are doubled for the SQL literal, e.g. O'Neil becomes 'O''Neil'. The filter
        // matches the colour name across all goods, excluding only the current ID (0 when absent).
        string strWhere = "BG_ColorName='" + txtBG_ColorName.Text.Trim().Replace("'", "''") + "' and BG_GoodsID !=" + (Request.QueryString["BG_GoodsID"] == null ? 0 : int.Parse(Request.QueryString["BG_GoodsID"]));
        if (goodsBus.GetModelList(strWhere).Count > 0)
        {
            Alert.Show("颜色“" + txtBG_ColorName.Text + "”的数据已存在，请重新输入！");
            return false;
        }
        return true;
    }
    /// <summary>
    /// Empty numeric boxes become 0 through the null-coalescing step, so an empty low-stock box
    /// stores 0 here, unlike the add path's default of 100.
    /// </summary>
    private void UpdateColor(int goodsId)
    {
        B_GoodsModel model = new B_GoodsBus().GetModel(goodsId);
        model.BG_ColorID = txtBG_ColorID.Text;
        model.BG_ColorName = txtBG_ColorName.Text;
        model.BG_FactoryCode = txtBG_FactoryCode.Text;

        decimal? LowPrice;
        if (txtBG_LowPrice.Text == "")
            LowPrice = null;
        else
            LowPrice = decimal.Parse(txtBG_LowPrice.Text);
        model.BG_LowPrice = LowPrice ?? 0;

        decimal? OutPrice;
        if (txtBG_OutPrice.Text == "")
            OutPrice = null;
        else
            OutPrice = decimal.Parse(txtBG_OutPrice.Text);
        model.BG_OutPrice = OutPrice ?? 0;

        decimal? LowStock;
        if (txtBG_LowStock.Text == "")
            LowStock = null;
        else
            LowStock = decimal.Parse(txtBG_LowStock.Text);
        model.BG_LowStock = LowStock ?? 0;

        decimal? HighStock;
        if (txtBG_HighStock.Text == "")
            HighStock = null;
        else
            HighStock = decimal.Parse(txtBG_HighStock.Text);
        model.BG_HighStock = HighStock ?? 0;

        model.BG_StockAlarm = rblBG_StockAlarm.SelectedValue;

        new B_GoodsBus().Update(model);
    }

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return ((HttpApplication)(this.Context.ApplicationInstance));
        }
    }
}
