using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Library.DAL;
using Library.BLL;
using LandaDex.Utility;
using System.Data.SqlClient;
using Library.Model;

public partial class Module_ProductManage_NewProduct : System.Web.UI.Page
{
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["BG_GoodsID"] != null)
        {
            if (IsExist())
            {
                int goodsId = Request.QueryString["BG_GoodsID"] == null ? 0 : int.Parse(Request.QueryString["BG_GoodsID"]);
                UpdateColor(goodsId);
                Alert.Show("更新成功！", "NewProduct.Aspx?BG_GoodsID=" + goodsId, "");
                btnAdd.Enabled = false;
            }

        }
    }


    /// <summary>
    /// 是否存在
    /// </summary>
    /// <returns></returns>
    protected bool IsExist()
    {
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

        B_GoodsBus bav = new B_GoodsBus();
        string strWhere = "BG_ColorName='" + txtBG_ColorName.Text.Trim().Replace("'", "''") + "' and BG_GoodsID !=" + (Request.QueryString["BG_GoodsID"] == null ? 0 : int.Parse(Request.QueryString["BG_GoodsID"]));
        if (bav.GetModelList(strWhere).Count > 0)
        {
            Alert.Show("颜色“" + txtBG_ColorName.Text + "”的数据已存在，请重新输入！");
            return false;
        }
        return true;
    }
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
        model.BG_LowPrice = LowPrice;

        decimal? OutPrice;
        if (txtBG_OutPrice.Text == "")
            OutPrice = null;
        else
            OutPrice = decimal.Parse(txtBG_OutPrice.Text);
        model.BG_OutPrice = OutPrice;

        decimal? LowStock;
        if (txtBG_LowStock.Text == "")
            LowStock = null;
        else
            LowStock = decimal.Parse(txtBG_LowStock.Text);
        model.BG_LowStock = LowStock;

        decimal? HighStock;
        if (txtBG_HighStock.Text == "")
            HighStock = null;
        else
            HighStock = decimal.Parse(txtBG_HighStock.Text);
        model.BG_HighStock = HighStock;

        model.BG_StockAlarm = rblBG_StockAlarm.SelectedValue;

        new B_GoodsBus().Update(model);
    }
}
