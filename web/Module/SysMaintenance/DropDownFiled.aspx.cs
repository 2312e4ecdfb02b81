/*
 * Maintains dropdown field records (name, value and sort order) through the business-layer object.
 * On first load in edit mode it fills the text boxes from the record whose id comes from the
 * request, then lists records in the repeater. The search button filters that list by exact name.
 * The add button saves a new record, or updates the requested one when OPPO is "edit", then
 * redirects back to this page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VTSoft.Utility;
using Library.BLL;
using Library.Model;

public class Module_SysMaintenance_DropDownFiled : CheckPage, System.Web.SessionState.IRequiresSessionState
{
    protected TextBox txtBDD_DropFiledName;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected TextBox txtBDD_DropFiledValue;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected TextBox txtBDD_IsOrder;
    protected RequiredFieldValidator RequiredFieldValidator3;
    protected Button btnSelect;
    protected Button btnAdd;
    protected Repeater Repeater1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // These headers make the response already expired and not cacheable, so the browser
        // fetches the form and list again rather than reusing a stale copy.
        Response.Buffer = true;
        Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
        Response.Expires = 0;
        Response.CacheControl = "no-cache";
        if (!IsPostBack)
        {
            // Edit mode needs a positive id; otherwise the boxes stay empty and the button keeps
            // its markup text.
            if (this.OPPO == "edit" && BDD_DropFiledID > 0)
            {
                Library.BLL.B_DropDownFiledBus bll = new Library.BLL.B_DropDownFiledBus();
                Library.Model.B_DropDownFiledModel Model = bll.GetModel(BDD_DropFiledID);
                if (Model != null)
                {
                    txtBDD_DropFiledName.Text = Model.BDD_DropFiledName;
                    txtBDD_DropFiledValue.Text = Model.BDD_DropFiledValue;
                    txtBDD_IsOrder.Text = Model.BDD_IsOrder.ToString();
                    btnAdd.Text = "修 改";
                }
            }

            DataListBind();
        }
    }

    protected void DataListBind()
    {
        Library.BLL.B_DropDownFiledBus bll = new Library.BLL.B_DropDownFiledBus();
        // "1=1" lets each filter be appended with " and " whatever came before; with an empty name
        // box every record is listed.
        string sqlWhere = "1=1";
        if (txtBDD_DropFiledName.Text.Length != 0)
        {
            // Single quotes are doubled, so O'Neil becomes O''Neil inside the SQL string literal.
            sqlWhere += " and BDD_DropFiledName='" + txtBDD_DropFiledName.Text.Trim().Replace("'", "''") + "'";
        }
        DataSet ds = bll.GetList(sqlWhere);
        Repeater1.DataSource = ds;
        Repeater1.DataBind();
    }

    protected void btnSelect_Click(object sender, EventArgs e)
    {

        btnAdd.Text = "添 加";
        DataListBind();
    }



    //添加新记录
    protected void btnAdd_Click(object sender, System.EventArgs e)
    {
        Library.Model.B_DropDownFiledModel model = new Library.Model.B_DropDownFiledModel();
        model.BDD_Created = System.DateTime.Now;
        model.BDD_CreatedBy = User.Identity.Name;
        model.BDD_DropFiledName = txtBDD_DropFiledName.Text.Trim();
        model.BDD_DropFiledValue = txtBDD_DropFiledValue.Text.Trim();
        // Non-numeric text, or a number outside the Int32 range, is refused and nothing is saved.
        int isOrder;
        if (!int.TryParse(txtBDD_IsOrder.Text.Trim(), out isOrder))
        {
            ClientScript.RegisterStartupScript(this.Page.GetType(), "", "<script>alert('请输入排序');</script>");
            return;
        }
        model.BDD_IsOrder = isOrder;
        model.BDD_Modified = DateTime.Now;
        model.BDD_ModifiedBy = User.Identity.Name;
        Library.BLL.B_DropDownFiledBus bll = new Library.BLL.B_DropDownFiledBus();

        // In edit mode with an id of 0 or less, nothing is saved and there is no redirect.
        if (this.OPPO == "edit")
        {
            if (BDD_DropFiledID > 0)
            {
                model.BDD_DropFiledID = BDD_DropFiledID;
                bll.Update(model);
                // The redirect drops OPPO and the id, so the page reloads in add mode with a fresh
                // list.
                Response.Redirect("DropDownFiled.aspx");

            }
        }
        else
        {
            bll.Add(model);
            Response.Redirect("DropDownFiled.aspx");
        }
    }

    #region 方法属性

    /// <summary>
    /// Read from the request on every access, with an empty string as the default.
    /// </summary>
    public string OPPO
    {
        get
        {
            return WebHelper.GetStringParam(Request, "OPPO", "");
        }
    }
    /// <summary>
    /// 0 is the default passed, which the edit checks treat as no record.
    /// </summary>
    public int BDD_DropFiledID
    {
        get
        {
            return WebHelper.GetIntParam(Request, "BDD_DropFiledID", 0);
        }
    }

    #endregion

    #region 屏蔽
    /// <summary>
    /// Hides the base Profile with a typed view of the current context's profile; the explicit cast
    /// throws if the profile is of another type.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }
    protected new HttpApplication ApplicationInstance
    {
        get
        {
            return Context.ApplicationInstance;
        }
    }
    #endregion
}
