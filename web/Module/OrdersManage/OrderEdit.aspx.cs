/*
 * Shows and edits one sales order, chosen by the TO_OrderNumber query parameter. On first load it
 * checks page permissions, loads the order and its customer into the form, and enables buttons
 * according to the order's progress code. It keeps the loaded model in ViewState for btnSave_Click
 * and binds the order's detail lines. Finish and void change TO_Progress through
 * UpdateTableFields. Row delete and update are allowed only while progress is "0", and both
 * recompute TO_SumMoney afterwards. Most actions end by registering a script that reloads the
 * page, with the order number encoded by OrderNumberUrlForScript.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Caching;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using VTSoft.Utility;

public class Module_OrdersManage_OrderEdit : CheckPage
{
	/// <summary>
	/// Running footer totals. gvList_RowDataBound adds to them as each data row binds in the
	/// current request, and reads them when the footer binds.
	/// </summary>
	public int GetTotalNumber;//定义datagrid中的TotalNumber
	public decimal GetTotalMeter;//定义datagrid中的TotalMeter
	public decimal GetTotalJinger;//定义datagrid中的TotalJinger

	protected TextBox txtTO_OrderNumber;
	protected TextBox txtTO_CustomerName;
	protected RequiredFieldValidator RequiredFieldValidator3;
	protected HiddenField hifKeHu;
	protected DropDownList ddlTO_CreatUserID;
	protected TextBox txtTO_CreateTime;
	protected TextBox txtTO_Remarks;
	protected TextBox txtTO_WhyStop;
	protected Label lblTO_Progress;
	protected GridView gvList;
	protected Button BtnPostGirdList;
	protected Button btnSave;
	protected Button btnFinish;
	protected Button btnBad;
	protected Button btnOutPut;
	protected Button btnReturn;

	protected void Page_Load(object sender, EventArgs e)
	{
		// Runs on first load only; on postback the controls keep their state from view state.
		if (!IsPostBack)
		{
			if (TO_OrderNumber != "")
			{
				Library.BLL.S_UsersBus users = new Library.BLL.S_UsersBus();
				// The user needs at least one of these two permission codes to open the page.
				if (!users.CheckPagePermission("S004M001F002") && !users.CheckPagePermission("S004M001F004"))
				{
					Server.Transfer("~/wrong.aspx");
					return;
				}
                //绑定责任人下拉框
				BindUsers();
				//绑定数据
				Library.BLL.T_OrdersBus bll = new Library.BLL.T_OrdersBus();
				Library.Model.T_OrdersModel model = bll.GetModel(TO_OrderNumber);

				txtTO_OrderNumber.Attributes["readonly"] = "true";
				txtTO_CustomerName.Attributes["readonly"] = "true";

				if (model != null)
				{
					this.txtTO_OrderNumber.Text = model.TO_OrderNumber;
					// The value must match an SU_UserID item that BindUsers has added to the list.
					this.ddlTO_CreatUserID.SelectedValue = model.TO_CreatUserID.ToString();
					this.txtTO_CreateTime.Text = model.TO_Created.ToShortDateString();
					Library.BLL.B_CustomersBus customerBll = new Library.BLL.B_CustomersBus();
					Library.Model.B_CustomersModel customerModel = customerBll.GetModel(model.TO_CustomerID);
					if (customerModel != null)
					{
						this.hifKeHu.Value = customerModel.BC_CustomerID.ToString();
						this.txtTO_CustomerName.Text = customerModel.BC_CustomerName;
					}
					this.txtTO_Remarks.Text = model.TO_Remarks;
					// The label uses the trimmed code, but the switch below compares the raw
					// value. Only exact "0" to "3" reach their cases; any other value takes
					// default, which disables every action.
					this.lblTO_Progress.Text = WebUtility.GetTO_Progress(model.TO_Progress.Trim());
					this.txtTO_WhyStop.Text = model.TO_WhyStop;
					//验证权限
					if (!users.CheckPagePermission("S004M001F005"))
					{
						this.btnOutPut.Visible = false;
					}
					else
					{
						// The order number is URL-encoded and then JS-escaped before going into
						// the inline onclick script. A value from Utils.RandomNum(7) is appended
						// as the R parameter.
						this.btnOutPut.Attributes.Add("onclick", "window.open('PrintBill.aspx?TO_OrderNumber=" + OrderNumberUrlForScript() + "&R=" + Utils.RandomNum(7) + "','','toolbar=no,status=no,resizable=no,width=850,height=500')");
					}

					// Without this code, saving stays disabled whatever the progress is.
					if (!users.CheckPagePermission("S004M001F002"))
					{
						btnSave.Enabled = false;
					}

					switch (model.TO_Progress)
					{
						case "0"://未发
							btnFinish.Enabled = false;
							break;
						case "1": //发货中"
							btnSave.Enabled = false;
							btnBad.Enabled = false;
							// Column 9 is the row action column that holds the delete link (see
							// gvList_RowDataBound). Hiding it removes row editing and deleting for
							// non-"0" orders.
							gvList.Columns[9].Visible = false;
							gvList.EnableViewState = false;//关闭视图状态
							break;
						case "2": //已完成
							btnSave.Enabled = false;
							btnFinish.Enabled = false;
							btnBad.Enabled = false;

							gvList.Columns[9].Visible = false;
							gvList.EnableViewState = false; //关闭视图状态
							break;
						case "3": //已作废
							btnSave.Enabled = false;
							btnFinish.Enabled = false;
							btnBad.Enabled = false;
							btnOutPut.Enabled = false;

							gvList.Columns[9].Visible = false;
							gvList.EnableViewState = false;//关闭视图状态
							break;
						default:
							btnSave.Enabled = false;
							btnFinish.Enabled = false;
							btnBad.Enabled = false;
							btnOutPut.Enabled = false;
							gvList.Columns[9].Visible = false;
							gvList.EnableViewState = false;//关闭视图状态
							break;
					}
					// btnSave_Click reads this back, so T_OrdersModel has to be serializable to be
					// stored in ViewState.
					ViewState["temp"] = model; //临时记录要修改的对象
					DataListBind();
				}
				else
				{
					// An unknown order number sends the user back to the list page.
					Response.Redirect("Default.aspx");
				}
			}
			else
			{
				Server.Transfer("~/EParameter.aspx");
			}
		}
	}
	/// <summary>
	/// 绑定
	/// </summary>
	protected void DataListBind()
	{
		Library.BLL.T_OrdersBus bll = new Library.BLL.T_OrdersBus();
		// Single quotes are doubled before the number is embedded in the where clause, so O'1
		// becomes 'O''1'. Lines are sorted by TOD_GoodsID.
		string Strwhere = "TOD_OrderNumber='" + TO_OrderNumber.Replace("'", "''") + "' order by TOD_GoodsID";
		DataSet ds = bll.GetOrdersDetailList(Strwhere);
		gvList.DataSource = ds;
		gvList.DataBind();
	}

	/// <summary>
	/// 绑定责任人（业务员）
	/// </summary>
	protected void BindUsers()
	{
		Library.BLL.S_UsersBus bll = new Library.BLL.S_UsersBus();
		DataSet users = bll.GetAllList();
		// Each user row becomes one item, with SU_RealName as text and SU_UserID as value. This is
		// called only on first load, so the items are not added twice.
		foreach (DataRow row in users.Tables[0].Rows)
		{
			this.ddlTO_CreatUserID.Items.Add(new ListItem(row["SU_RealName"].ToString(), row["SU_UserID"].ToString()));
		}
	}

	/// <summary>
	/// 传过来的TO_OrderNumber
	/// </summary>
	public string TO_OrderNumber
	{
		// Read from the request on each access. The fallback "" is what Page_Load and the buttons
		// test to detect a missing number.
		get { return WebHelper.GetStringParam(Request, "TO_OrderNumber", ""); }
	}

	/// <summary>
	/// 将文本编码为可放入JavaScript字符串的形式
	/// </summary>
	private static string JsEncode(string value)
	{
		StringBuilder sb = new StringBuilder();
		// A null input gives an empty result.
		foreach (char c in value ?? "")
		{
			if (char.IsLetterOrDigit(c) || c == '-' || c == '_' || c == '.')
			{
				sb.Append(c);
			}
			else
			{
				sb.Append("\\u").Append(((int)c).ToString("x4"));
			}
		}
		return sb.ToString();
	}

	/// <summary>
	/// 用于脚本中URL参数的TO_OrderNumber
	/// </summary>
	private string OrderNumberUrlForScript()
	{
		return JsEncode(HttpUtility.UrlEncode(TO_OrderNumber));
	}


	#region 控件事件

	/// <summary>
	/// “返回”按钮事件
	/// </summary>
	protected void btnReturn_Click(object sender, EventArgs e)
	{
		Response.Redirect("Default.aspx");
	}
	/// <summary>
	///打印按钮事件
	/// </summary>
	protected void btnOutPut_Click(object sender, EventArgs e)
	{
	}
	/// <summary>
	/// “保存”按钮事件
	/// </summary>
	protected void btnSave_Click(object sender, EventArgs e)
	{

		Library.BLL.T_OrdersBus bll = new Library.BLL.T_OrdersBus();
		Library.Model.T_OrdersModel model = (Library.Model.T_OrdersModel)ViewState["temp"];
		// An empty date falls back to the current time. Text that cannot be parsed makes
		// Convert.ToDateTime throw.
		if (txtTO_CreateTime.Text.Trim().Length > 0)
		{
			model.TO_Created = Convert.ToDateTime(this.txtTO_CreateTime.Text.Trim());
		}
		else
		{
			model.TO_Created = DateTime.Now;
		}
		model.TO_CreatUserID = this.ddlTO_CreatUserID.SelectedValue;
		// If the hidden field is empty, the customer ID already in the model is kept.
		if (hifKeHu.Value != "")
		{
			model.TO_CustomerID = Convert.ToInt32(hifKeHu.Value);
		}
		model.TO_CustomerName = txtTO_CustomerName.Text.Trim();
		model.TO_Remarks = txtTO_Remarks.Text.Trim();
		model.TO_OrderNumber = TO_OrderNumber;
		model.TO_Modified = DateTime.Now;
		model.TO_ModifiedBy = User.Identity.Name;
		// With no customer ID above 0, nothing is saved and no message is shown.
		if (model.TO_CustomerID > 0) //已选择客户
		{
			bll.Update(model);
			//重新绑定页面
			ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('销售订单修改成功');window.location.href='OrderEdit.aspx?TO_OrderNumber=" + OrderNumberUrlForScript() + "';</script>");
		}
	}
	/// <summary>
	/// “完成”按钮事件
	/// </summary>
	protected void btnFinish_Click(object sender, EventArgs e)
	{
		Library.BLL.S_UsersBus sUserBus = new Library.BLL.S_UsersBus();
		// Permission is checked again on the server, separately from the button states set in
		// Page_Load.
		if (sUserBus.CheckPagePermission("S004M001F006"))
		{
			if (TO_OrderNumber != "")
			{
				Library.BLL.T_OrdersBus bll = new Library.BLL.T_OrdersBus();
				Library.Model.T_OrdersModel orderModel = bll.GetModel(TO_OrderNumber);
				// Only orders currently in progress "1" can be finished by hand. The code is
				// trimmed before the comparison.
				if (orderModel.TO_Progress.Trim() == "1")
				{
					//查询发货通知单是否全部完成
					if (bll.ShipNoticeIsFinish(TO_OrderNumber))
					{
						//修改订单状态为已完成
						if (txtTO_WhyStop.Text.Trim().Length == 0)
						{
							// A reason is required. Without one the user is alerted, the page
							// reloads and nothing is written.
							ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('请填写,手动完成订单的理由');window.location.href='OrderEdit.aspx?TO_OrderNumber=" + OrderNumberUrlForScript() + "';</script>");
							return;
						}
						// Sets progress to "2" and stores the reason. Both values have their
						// quotes doubled.
						sUserBus.UpdateTableFields("T_Orders", "TO_Progress='2',TO_WhyStop='" + txtTO_WhyStop.Text.Trim().Replace("'", "''") + "'", "TO_OrderNumber='" + TO_OrderNumber.Replace("'", "''") + "'");
						ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='OrderEdit.aspx?TO_OrderNumber=" + OrderNumberUrlForScript() + "';</script>");
					}
					else
					{
						// The order number appears inside the alert text, so it is JS-escaped
						// there too.
						ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('销售订单" + JsEncode(TO_OrderNumber) + "对应的发货通知单未完成，请先确认发货通知单完成');window.location.href='OrderEdit.aspx?TO_OrderNumber=" + OrderNumberUrlForScript() + "';</script>");
					}
				}
				else
				{
					ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('只有订单状态为发货中的才可以手动完成发货');</script>");
				}
			}
		}
		else
		{
			ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
		}
	}
	/// <summary>
	/// “作废”按钮事件
	/// </summary>
	protected void btnBad_Click(object sender, EventArgs e)
	{

		Library.BLL.S_UsersBus sUserBus = new Library.BLL.S_UsersBus();
		if (sUserBus.CheckPagePermission("S004M001F003"))
		{
			if (TO_OrderNumber != "")
			{
				Library.BLL.T_OrdersBus bll = new Library.BLL.T_OrdersBus();
				Library.Model.T_OrdersModel model = bll.GetModel(TO_OrderNumber);
				// Only orders with progress exactly "0" can be voided (set to "3").
				if (model.TO_Progress == "0")
				{
					//修改状态为作废
					sUserBus.UpdateTableFields("T_Orders", "TO_Progress='3'", "TO_OrderNumber='" + TO_OrderNumber.Replace("'", "''") + "'");
					ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='OrderEdit.aspx?TO_OrderNumber=" + OrderNumberUrlForScript() + "';</script>");
				}
				else
				{
					ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('只有订单状态为未发货的才取消订单');</script>");
				}
			}
		}
		else
		{
			ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('你没有权限操作');</script>");
		}
	}
	#region gvList控件的自定义事件
	#region gvList笔数
	/// <summary>
	/// gvList笔数删除
	/// </summary>
	protected void gvListRowDeleting(object sender, GridViewDeleteEventArgs e)
	{
		Library.BLL.T_OrdersBus bll = new Library.BLL.T_OrdersBus();
		Library.Model.T_OrdersModel model = bll.GetModel(TO_OrderNumber);
		if (model != null)
		{
			if (model.TO_Progress == "0")
			{
				Library.BLL.T_OrderDetailsBus xsBus = new Library.BLL.T_OrderDetailsBus();
				int rowIndex = e.RowIndex;
				// The detail row's database ID comes from the hfID hidden field inside the grid
				// row.
				HiddenField hfID = (HiddenField)gvList.Rows[rowIndex].FindControl("hfID");
				xsBus.Delete(Convert.ToInt32(hfID.Value));

				// The order total is recalculated after the delete, so it reflects the remaining
				// lines.
				decimal sumMoney = bll.GetOrderSumMoney(TO_OrderNumber);//定义临时金额变量
				//修改合计金额
				Library.BLL.S_UsersBus sUserBus = new Library.BLL.S_UsersBus();
				sUserBus.UpdateTableFields("T_Orders", "TO_SumMoney=" + sumMoney + "", "TO_OrderNumber='" + TO_OrderNumber.Replace("'", "''") + "'");

				// Rebinding refreshes the grid and the footer totals.
				DataListBind();
			}
			else
			{
				ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未发货的销售订单才可以删除')</script>");
			}
		}
	}

	/// <summary>
	/// 编辑
	/// </summary>
	protected void gvListRowEditing(object sender, GridViewEditEventArgs e)
	{
		// Rebinding after setting EditIndex renders that row with its edit controls.
		gvList.EditIndex = e.NewEditIndex;
		DataListBind();
	}
	/// <summary>
	/// 取消编辑
	/// </summary>
	protected void gvListRowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
	{
		// Setting EditIndex to -1 leaves edit mode.
		gvList.EditIndex = -1;
		DataListBind();
	}
	/// <summary>
	/// 修改
	/// </summary>
	protected void gvListRowUpdating(object sender, GridViewUpdateEventArgs e)
	{
		Library.BLL.T_OrdersBus orderBus = new Library.BLL.T_OrdersBus();
		Library.Model.T_OrdersModel orderModel = orderBus.GetModel(TO_OrderNumber);
		if (orderModel != null)
		{
			if (orderModel.TO_Progress == "0")
			{
				int rowIndex = e.RowIndex;
				HiddenField hfID = (HiddenField)this.gvList.Rows[rowIndex].FindControl("hfID");
				TextBox txtTOD_NumberBy = (TextBox)gvList.Rows[rowIndex].FindControl("txtTOD_NumberBy");
				TextBox txtTOD_MeterBy = (TextBox)gvList.Rows[rowIndex].FindControl("txtTOD_MeterBy");
				TextBox txtTOD_GoodsPrice = (TextBox)gvList.Rows[rowIndex].FindControl("txtTOD_GoodsPrice");

				Library.BLL.T_OrderDetailsBus tod = new Library.BLL.T_OrderDetailsBus();
				Library.Model.T_OrderDetailsModel tods = tod.GetModel(Convert.ToInt32(hfID.Value));
				if (tods != null)
				{
					ViewState["TempXS"] = tods; //临时记录要修改的对象
				}
				Library.Model.T_OrderDetailsModel tods1 = (Library.Model.T_OrderDetailsModel)ViewState["TempXS"];
				// Invalid number text in any of the three boxes makes the conversion throw before
				// anything is saved.
				tods1.TOD_MeterBy = Convert.ToDecimal(txtTOD_MeterBy.Text.Trim());
				tods1.TOD_NumberBy = Convert.ToInt32(txtTOD_NumberBy.Text.Trim());
				tods1.TOD_GoodsPrice = Convert.ToDecimal(txtTOD_GoodsPrice.Text.Trim());
				tods1.TOD_Modified = DateTime.Now;
				tods1.TOD_ModifiedBy = User.Identity.Name;
				tods1.TOD_OrderDetailID = Convert.ToInt32(hfID.Value);
				// Quantity is meters times pieces: 12.5 m × 4 pieces = 50.
				tods1.TOD_Quantity = tods1.TOD_MeterBy * tods1.TOD_NumberBy;
				tod.Update(tods1);//执行修改条件
				// The sum is recomputed after the line update, so the new price and quantity are
				// included.
				decimal sumMoney = orderBus.GetOrderSumMoney(TO_OrderNumber);//定义临时金额变量
				//修改合计金额
				Library.BLL.S_UsersBus sUserBus = new Library.BLL.S_UsersBus();
				sUserBus.UpdateTableFields("T_Orders", "TO_SumMoney=" + sumMoney + "", "TO_OrderNumber='" + TO_OrderNumber.Replace("'", "''") + "'");
				// The reload also clears the grid's edit mode.
				Page.ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>window.location.href='OrderEdit.aspx?TO_OrderNumber=" + OrderNumberUrlForScript() + "';</script>");
			}
			else
			{
				ClientScript.RegisterStartupScript(Page.GetType(), "", "<script>alert('未发货的销售订单才可以修改');</script>");
			}
		}
	}
	#endregion

	/// <summary>
	/// gvList求和事件
	/// </summary>
	protected void gvList_RowDataBound(object sender, GridViewRowEventArgs e)
	{
		if (e.Row.RowType == DataControlRowType.DataRow)
		{
			// Only a delete link in cell 9 (control index 2) gets a confirmation prompt.
			if (((LinkButton)e.Row.Cells[9].Controls[2]).Text == "删除")
			{
				((LinkButton)e.Row.Cells[9].Controls[2]).Attributes.Add("onclick", "javascript:return confirm('你确认要删除吗?')");
			}
			DataRowView row = (DataRowView)e.Row.DataItem;
			// Data columns 6, 7 and 9 feed the piece, meter and amount totals.
			GetTotalNumber += Convert.ToInt32(row[6]);
			GetTotalMeter += Convert.ToDecimal(row[7]);
			GetTotalJinger += Convert.ToDecimal(row[9]);
		}
		if (e.Row.RowType == DataControlRowType.Footer)
		{
			// The footer shows the totals in cells 4, 6 and 8, with decimals formatted by
			// WebUtility.DecimalToString2.
			e.Row.Cells[4].Text = "总件数:" + GetTotalNumber.ToString();
			e.Row.Cells[6].Text = "总米数:" + WebUtility.DecimalToString2(GetTotalMeter);
			e.Row.Cells[8].Text = "总金额:" + WebUtility.DecimalToString2(GetTotalJinger);
		}
	}
	#endregion
	/// <summary>
	/// “检查库存”按钮事件
	/// </summary>
	protected void Button3_Click(object sender, EventArgs e)
	{
		// Re-reads the detail lines from the database and rebinds the grid.
		DataListBind();
	}
	#endregion
}
