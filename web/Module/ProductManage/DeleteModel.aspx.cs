/*
 * Deletes one goods record after checking the request and the user's permission, then writes a log
 * entry and redirects. Page_Load acts only on the first request, needs a non-empty BG_GoodsCode
 * and a Key query value equal to WebHelper.SessionKey, loads the record by BG_GoodsID and then
 * deletes by both code and ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using Library.BLL;
using VTSoft.Utility;
using Library.Model;
using Wuqi.Webdiyer;

public class Module_ProductManage_DeleteModel : CheckPage, IRequiresSessionState
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if(!IsPostBack)
        {
            // Both conditions must hold; an empty code or a Key that does not match sends the
            // request to EParameter.aspx through the else branch.
            if(BG_GoodsCode != "" && Request.QueryString["Key"] == WebHelper.SessionKey) 
            {
                //检查权限
                S_UsersBus userBus = new S_UsersBus();
                if(!userBus.CheckPagePermission("S003M004F003"))
                {
                    Server.Transfer("~/wrong.aspx");
                    return;
                }
                
                B_GoodsBus goodsBll = new B_GoodsBus();
                // BG_GoodsID falls back to 0 when the parameter is absent; a null result ends the
                // request at EParameter.aspx before anything is deleted.
                B_GoodsModel goodModel = goodsBll.GetModel(BG_GoodsID);
                if(goodModel == null)
                {
                    Server.Transfer("~/EParameter.aspx");
                    return;
                }
                //日志
                S_LogsModel logmodel = new S_LogsModel();
                S_LogsBus logbus = new S_LogsBus();
                // The description is built from the model loaded before the delete call, so it
                // records the removed record's ID, code, name and colour.
                logmodel.SL_Description = "删除商品编号："+goodModel.BG_GoodsID + ",型号:" + goodModel.BG_GoodsCode + ",商品名称："+goodModel.BG_GoodsName+",色别号:"+goodModel.BG_ColorID+",颜色:"+goodModel.BG_ColorName+"";
                logmodel.SL_IP = WebHelper.GetIPAddress();
                logmodel.SL_CreateTime = DateTime.Now;
                logmodel.SL_Page = WebHelper.GetRawUrl();
                logmodel.SL_UserID = WebHelper.Get_UserID;
                // The same log entry is added whether the delete succeeds or fails; only the
                // redirect target differs, back to Default.aspx or to ProductEdit.aspx for this
                // code.
                if(goodsBll.DeleteModel(BG_GoodsCode, BG_GoodsID))
                {
                    logbus.Add(logmodel);
                    Response.Redirect("Default.aspx");
                }
                else
                {
                    logbus.Add(logmodel);
                    Response.Redirect("ProductEdit.aspx?BG_GoodsCode="+ BG_GoodsCode + "");
                }
            }
            else
            {
                Server.Transfer("~/EParameter.aspx");
            }
        }
    }

    /// <summary>
    /// Read from the request with a default of 0 when absent.
    /// </summary>
    public int BG_GoodsID
    {
        get
        {
            return WebHelper.GetIntParam(Request, "BG_GoodsID", 0);
        }
    }

    public string BG_GoodsCode
    {
        get
        {
            return WebHelper.GetStringParam(Request, "BG_GoodsCode", "");
        }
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
