/*
 * Code-behind for the product edit page, gated by the "product_edit" permission. On the first load
 * it copies one product row into the form and binds that product's colour rows to ProductList.
 * Each colour row gets a hidden grid of matching barcodes built in code. An uploaded picture is
 * saved under dimg/ with a thumbnail under simg/, and its file name is kept in hifuploader until
 * btnEdit writes every form value back through ProductApiObject and clears the product's flow
 * tasks. The session flag "CanSubmit" links Page_Load and btnEdit_Click so one page load allows
 * one update.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using logic;
public partial class Module_ProductManage_ProductEdit : CustomBasePage
{
    /// <summary>
    /// Runs on every request; the permission check and form filling happen only on the first GET,
    /// so postbacks keep what the user typed.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        { 
            //检查是否具有编辑权限 
            if (!base.CheckPermission((string)Session["UserLogin"], "product_edit"))
            {
                // Response.End throws to stop the request, so nothing after it runs for a user
                // without permission.
                Response.End();
            }
 
            // Arms the one-shot submit flag that btnEdit_Click checks and clears.
            Session["CanSubmit"] = true;
            GetInfo();
        }
        // Checked on postbacks too, so the edit button stays disabled whenever the flow check for
        // this order reports "0".
        if (FlowLogic.Instance.IsHaveRequestings(DataNodeCode.ItemInfo.ToString(), OrderCode) == "0")
        {
            btnEdit.Enabled = false;
        }
    }
    public void GetInfo()//获取商品信息
    {
        //商品基本信息
        DataSet dsProduct = new DataSet();
        ProductApiObject pAPI = new ProductApiObject();
        pAPI.DataAction = DataAction.List;
        pAPI.Parameters.Clear();
        pAPI.Paging = false;
        pAPI.AddParameter("BG_GoodsCode", BG_GoodsCode, SqlOpt.Equals);
        dsProduct = pAPI.Get();
        // Uses only the first row when the goods code matches more than one; with no rows the text
        // boxes keep their markup values, but the colour grid below is still bound.
        if (dsProduct.Tables[0].Rows.Count > 0)
        {
            txtBG_GoodsCode.Text = dsProduct.Tables[0].Rows[0]["BG_GoodsCode"].ToString();
            txtBG_GoodsName.Text = dsProduct.Tables[0].Rows[0]["BG_GoodsName"].ToString();
            txtSupplierCode.Text = dsProduct.Tables[0].Rows[0]["BG_SupplierCode"].ToString();
            txtBG_SupplierName.Text = dsProduct.Tables[0].Rows[0]["BG_SupplierName"].ToString();
            txtChenFeng.Text = WebUtility.DecimalToString(Convert.ToDecimal(dsProduct.Tables[0].Rows[0]["BG_BandWidth"]));//部品的有效门幅
            txtFuKuang.Text = WebUtility.DecimalToString(Convert.ToDecimal(dsProduct.Tables[0].Rows[0]["BG_WidthToFinishing"]));//后整理的有效门幅
            // The hidden field holds the large-image path (every "small" becomes "big"), and
            // EditProduct saves it back as Bg_Image.
            hifuploader.Value = dsProduct.Tables[0].Rows[0]["BG_Image"].ToString().Replace("small","big");
            txtBG_Remarks.Text = dsProduct.Tables[0].Rows[0]["BG_Remarks"].ToString();            
            // Turns a stored physical path into an app-relative URL by dropping the module folder
            // from the session path and swapping that prefix for "~". For example,
            // "D:\site\Module\ProductManage" gives "D:\site", and "D:\site\dimg\a.jpg" becomes
            // "~\dimg\a.jpg".
            if (Convert.ToString(Session["MapPath"]) != "")
            {
                string uploadpath = Convert.ToString(Session["MapPath"]).Replace("\\Module\\ProductManage","");
                Img1.Src = dsProduct.Tables[0].Rows[0]["BG_Image"].ToString().Replace(uploadpath, "~");
            }
            // Shrinks the preview only for records with status "2" that have an image.
            if (dsProduct.Tables[0].Rows[0]["HS_Status"].ToString() == "2" && dsProduct.Tables[0].Rows[0]["BG_Image"].ToString() != "")
            {
                ImageResize(Img1, 120, 140);//大图调小               
            }
        }
        //商品颜色信息
        DataSet dsColor = new DataSet();
        ItemColorApiObject iAPI = new ItemColorApiObject();
        iAPI.DataAction = DataAction.List;
        iAPI.Parameters.Clear();
        iAPI.Paging = false;
        iAPI.AddParameter("BG_GoodsCode", BG_GoodsCode, SqlOpt.Equals);
        dsColor = iAPI.Get();
        ProductList.DataSource = dsColor;
        ProductList.DataBind();

    }
    /// <summary>
    /// 图片大小等比缩放
    /// </summary>
    /// <param name="pBmp">服务器端图片对象</param>
    /// <param name="pResizeWidth">缩放后的宽度</param>
    /// <param name="pResizeHeight">缩放后的高度</param>
    public void ImageResize(System.Web.UI.HtmlControls.HtmlImage pBmp, int pResizeWidth, int pResizeHeight)
    {
        // Only the displayed size of the tag changes; the file on disk is read just to get its
        // pixel size and is then released. Nothing happens while a new file is in the upload
        // control.
        if (!FileUpload1.HasFile)
        {
            System.Drawing.Image oImg = System.Drawing.Image.FromFile(Server.MapPath(Img1.Src));
            decimal width = Convert.ToDecimal(oImg.Width);
            decimal height = Convert.ToDecimal(oImg.Height);
            oImg.Dispose();
            // Images no wider than the limit are left alone, even if taller than it. With a
            // 120x140 limit, 240x200 becomes 120x100. For 240x400, the width ratio 0.5 gives
            // height 200, which is over 140, so the height ratio 140/400 = 0.35 gives 84x140.
            if (width > Convert.ToDecimal(pResizeWidth))
            {
                pBmp.Width = pResizeWidth;
                decimal widthRatio = Convert.ToDecimal(pResizeWidth) / width;//宽度占原图百分比

                pBmp.Height = Convert.ToInt32(height * widthRatio);
                if (height * widthRatio > Convert.ToDecimal(pResizeHeight ))
                {
                    pBmp.Height = pResizeHeight;
                    decimal heightRatio = Convert.ToDecimal(pResizeHeight) / height;//高度占原图百分比

                    pBmp.Width =Convert.ToInt32(width * heightRatio);

                }
            }
        }
    }
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        if (!base.CheckPermission((string)Session["UserLogin"], "product_edit"))
        {
            Response.End();
        }
        //删除商品基本信息
        ProductApiObject pAPI = new ProductApiObject();

        pAPI.AddParameter("BG_GoodsCode", BG_GoodsCode, SqlOpt.Equals);
        pAPI.DataAction = DataAction.Delete;
        // The delete request is carried out by Get(); the page then refreshes only UpdatePanel2
        // and stays open.
        pAPI.Get();

        UpdatePanel2.Update();
    }
    protected void btnReturn_Click(object sender, EventArgs e)//返回
    {
        // Goes back to the list URL saved in the session when there is one, otherwise to the
        // default product list.
        if (Session["shopSearch2"] != null && Session["shopSearch2"].ToString() != "")
        {
            Response.Redirect((string)Session["shopSearch2"]);
        }
        else
        {
            Response.Redirect("ProductList.aspx?Center=1&Left=1&Right=1");
        }
    }
    //任务栏删除
    public void DeleteItemOutOfOrder()
    {
        DataSet dsnullPerson = new DataSet();
        TaskApiObject ta = new TaskApiObject();
        ta.DataAction = DataAction.List;
        ta.Parameters.Clear();
        // Looks up tasks whose TK_MO is this goods code and whose TK_Prefix is the ItemInfo node's
        // integer value.
        ta.AddParameter("TK_MO", BG_GoodsCode, SqlOpt.Equals);
        ta.AddParameter("TK_Prefix", (int)DataNodeCode.ItemInfo, SqlOpt.Equals);
        ta.Paging = false;
        dsnullPerson = ta.Get();
        // The flow tasks are cleared only when that lookup returns no rows.
        if (dsnullPerson.Tables[0].Rows.Count == 0)
        {
            DeleteItemInfoTask(BG_GoodsCode);
        }
    }
    /// <summary>
    /// 清除商品任务
    /// </summary>
    /// <param name="orderCode"></param>
    public void DeleteItemInfoTask(string orderCode)
    {
        string sPersonLogin = Convert.ToString(Session["UserLogin"]);

        // Both the common task and the workflow task for the ItemInfo node and this code are
        // cleared on behalf of the logged-in user.
        FlowLogic.Instance.ClearCommonTask(DataNodeCode.ItemInfo.ToString(), orderCode, sPersonLogin);
        FlowLogic.Instance.ClearWorkFlowTask(DataNodeCode.ItemInfo.ToString(), orderCode, sPersonLogin);
    }
    protected void btnDeletePic_Click(object sender, EventArgs e)
    {
        // Clears only the form values; the file already saved under dimg/ stays on disk.
        Img1.Src = "";
        hifuploader.Value = "";
    }
    protected void txtSupplierCode_TextChanged(object sender, EventArgs e)
    {
        //根据更改供货商
        DataSet dsSupplierName = new DataSet();
        SupplierApiObject sAPI = new SupplierApiObject();
        sAPI.DataAction = DataAction.List;
        sAPI.Parameters.Clear();
        sAPI.Paging = false;
        // Only suppliers with status "2" count, so an unknown or inactive code blanks the supplier
        // name.
        sAPI.AddParameter("BG_SupplierCode", txtSupplierCode.Text, SqlOpt.Equals, " AND ");
        sAPI.AddParameter("HS_Status", "2", SqlOpt.Equals, " AND ");
        dsSupplierName = sAPI.Get();
        if (dsSupplierName.Tables[0].Rows.Count > 0)
        {
            txtBG_SupplierName.Text = dsSupplierName.Tables[0].Rows[0]["BG_SupplierName"].ToString();
        }
        else
        {
            txtBG_SupplierName.Text = "";
        }
        UpdatePanel2.Update();
    }
    /// <summary>
    /// 更改商品基本信息
    /// </summary>
    public void EditProduct()
    {
        //商品基本信息
        ProductApiObject pAPI = new ProductApiObject();

        // AddKey supplies the columns to write and AddParameter below limits the update to this
        // goods code. The fixed values overwrite whatever the record held.
        pAPI.AddKey("Bg_SupplierCode", txtSupplierCode.Text);
        pAPI.AddKey("Bg_SupplierName", txtBG_SupplierName.Text);

        pAPI.AddKey("Bg_BandWidth", txtChenFeng.Text);//部品的有效门幅
        pAPI.AddKey("Bg_WidthToFinishing", txtFuKuang.Text);
        pAPI.AddKey("Bg_Image", hifuploader.Value);
        pAPI.AddKey("Bg_Remarks", txtBG_Remarks.Text);
        // Needs "UserLogin" in the session; if it is missing, ToString throws before anything is
        // saved.
        pAPI.AddKey("Bg_CreatePerson", Session["UserLogin"].ToString());
        pAPI.AddKey("Bg_BigorSmall", "1");
        pAPI.AddKey("Bg_PrintTemplate", "0");
        pAPI.AddKey("Bg_ClothType", "16");
        pAPI.AddKey("BG_Type", "1");
        pAPI.AddKey("HS_IsDel", "0");
        pAPI.AddKey("HS_Status", "2");
        pAPI.AddKey("HS_Record", "0");
        pAPI.AddKey("RequisitionType", "0");
        pAPI.AddKey("BG_LoseTime", "2500-01-01 00:00:00");
        pAPI.AddParameter("BG_GoodsCode", BG_GoodsCode, SqlOpt.Equals);
        pAPI.DataAction = DataAction.Update;
        pAPI.Get();
    }
    protected void NewProduct_Click(object sender, System.EventArgs e)
    {
        Response.Redirect("NewProduct.aspx?BG_GoodsCode=" + txtBG_GoodsCode.Text);
    }
    /// <summary>
    /// GridView绑定数据事件（处理子表数据）
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ProductListDataBound(object sender, GridViewRowEventArgs e)
    {
        // Header, footer and pager rows are skipped, since only data rows carry a DataRowView.
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            //根据事件源的行索引从数据列表中获得当前行的数据，获得颜色编号。颜色编号用于在 
            //搜索商品条码的关键字
            string BG_ColorID = ((DataRowView)e.Row.DataItem)["BG_ColorID"].ToString();

            // A colour row with no colour ID gets no barcode lookup and keeps its link buttons.
            if (BG_ColorID == "")
            {
                return;
            }
            //根据商品货号，颜色种类，供应商货号找到该品种的商品条码
            DataSet dsBarCodeList = new DataSet();
            BarCodeApiObject bAPI = new BarCodeApiObject();
            bAPI.DataAction = DataAction.List;
            bAPI.Parameters.Clear();
            bAPI.Paging = false;
            bAPI.AddParameter("BG_GoodsCode", BG_GoodsCode, SqlOpt.Equals);
            bAPI.AddParameter("BG_ColorID", BG_ColorID, SqlOpt.Equals);
            bAPI.AddParameter("BG_FactoryCode", ((DataRowView)e.Row.DataItem)["BG_FactoryCode"].ToString(), SqlOpt.Equals);
            // Barcodes must match the goods code, the colour ID and the row's factory code.
            dsBarCodeList = bAPI.Get();
            //添加隐藏行
            if (dsBarCodeList.Tables[0].Rows.Count > 0)
            {
                //获取当前列
                System.Web.UI.WebControls.TableCell tc1 = (System.Web.UI.WebControls.TableCell)e.Row.Cells[0];  
                //设置隐藏行           
                tc1.Controls.Add(this.CreateSubGrid(dsBarCodeList));
            }
            else
            {
                // With no barcodes, the expand link in the first cell is hidden because it would
                // have nothing to show.
                foreach (Control c in e.Row.Cells[0].Controls)
                {
                    if (c is LinkButton)
                    {
                        c.Visible = false;
                    }
                }
            }
        } 
    }
    //添加子grid	
    private GridView CreateSubGrid(DataSet pds)
    {
        // Builds a fresh grid for each colour row; it is not kept in view state, so it exists only
        // for the request in which the rows are bound.
        GridView subgrid = new GridView();
        subgrid.Width = 1000;
        subgrid.BorderStyle = BorderStyle.Solid;
        subgrid.BorderWidth = 1;
        subgrid.Font.Size = 9;
        subgrid.BackColor = System.Drawing.Color.LightCyan;
        // Starts hidden inside the first cell until the page shows it.
        subgrid.Visible = false;
        BoundField example = new BoundField();
        example.DataField = "BG_BarCode";
        example.HeaderStyle.BorderColor = System.Drawing.Color.Black;
        example.HeaderStyle.BorderWidth = 1;
        example.HeaderStyle.ForeColor = System.Drawing.Color.White;
        example.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
        example.HeaderText = "商品条码";

        example.ItemStyle.BorderColor = System.Drawing.Color.Black;
        example.ItemStyle.BorderWidth = 1;
        subgrid.Columns.Add(example);

        // The second column has no template, so its cells stay empty apart from the header text.
        TemplateField example2 = new TemplateField();
        example2.HeaderStyle.BorderColor = System.Drawing.Color.Black;
        example2.HeaderStyle.BorderWidth = 1;
        example2.HeaderStyle.ForeColor = System.Drawing.Color.White;
        example2.HeaderStyle.HorizontalAlign = HorizontalAlign.Center;


        example2.ItemStyle.BorderColor = System.Drawing.Color.Black;
        example2.ItemStyle.BorderWidth = 1;
        example2.HeaderText = "详细信息";
        subgrid.Columns.Add(example2);
        subgrid.Width = 1000;
        subgrid.DataSource = pds;
        subgrid.DataBind();
        // Row styling has to follow DataBind, because the rows only exist after binding; Cells[0]
        // and Cells[1] are the two columns added above.
        foreach (GridViewRow r in subgrid.Rows)
        {
            r.BackColor = System.Drawing.Color.LightCyan;
            r.Height = 19;
            r.Cells[0].Width = 220;
            r.Cells[1].Width = 20;
            r.Cells[0].HorizontalAlign = HorizontalAlign.Center;
            r.Cells[1].HorizontalAlign = HorizontalAlign.Center;
        }
        return subgrid;
    }
    protected void btnEdit_Click(object sender, EventArgs e)
    {
        if (!base.CheckPermission((string)Session["UserLogin"], "product_edit"))
        {
            Response.End();
        }
        // The update runs only when the flow check returns "1"; any other result lets the click do
        // nothing.
        if (FlowLogic.Instance.IsHaveRequestings(DataNodeCode.ItemInfo.ToString(), OrderCode) == "1")
        {
            if (Convert.ToBoolean(Session["CanSubmit"]))
            {
                // Clearing the flag before saving means a second click, or a repost from the same
                // load, skips the update until the page is loaded again.
                Session["CanSubmit"] = false;

                EditProduct();
                // Runs after the update so that task clean-up applies to the saved record, and
                // before the redirect, which ends the request.
                DeleteItemOutOfOrder();
                Response.Redirect("ProductList.aspx?Center=1&Left=1&Right=1");
            }
        }
    }

    protected void btnUpload_Click(object sender, EventArgs e)
    {
        // Creates the large-image folder on first use; the thumbnail folder simg/ is not checked
        // here.
        string sPath = Server.MapPath("dimg/");
        string imgurl = "";
        if (!Directory.Exists(sPath))
        {
            Directory.CreateDirectory(sPath);
        }
            string FileName = String.Empty;
            // Both the content-type check and the decoded-format check must pass before anything
            // is written.
            if (this.FileUpload1.HasFile)
            {
                if (ImageCheck(FileUpload1.PostedFile.ContentType)
                    && ImageExtensionMatches(FileUpload1.PostedFile.InputStream, Path.GetExtension(FileUpload1.PostedFile.FileName)))
                {
                    // The stored name is the client file name plus a new GUID plus its extension,
                    // e.g. "cloth" + GUID + ".jpg", so repeated uploads of one file do not clash.
                    string FileExtension = Path.GetExtension(FileUpload1.PostedFile.FileName);
                    //存储文件名称
                    FileName = Path.GetFileNameWithoutExtension(FileUpload1.PostedFile.FileName) + System.Guid.NewGuid().ToString() + FileExtension;
                    string dimgFile = FileName;
                    string simgFile = FileName.Replace("dimg","simg");
                    string dimgPath = Server.MapPath("dimg/") + dimgFile;//大图 
                    string simgpath = Server.MapPath("simg/") + simgFile;//小图 
                    FileUpload1.PostedFile.SaveAs(dimgPath);//保存大图
                    ImageMake makeImage = new ImageMake();
                    // The thumbnail is made from the saved large file and given the 120 and 140
                    // limits used for the preview.
                    makeImage.MakeSmallImg(dimgPath, simgpath,120,140);
                    imgurl = FileName;
                    imgurl = imgurl.Replace(@"dimg/", @"dimg");
                    this.Img1.Src = "dimg/" + imgurl; 
                    // Only the file name, without a folder, is kept for EditProduct to store.
                    hifuploader.Value = FileName;
                }
                else
                {
                    Response.Write("<script>alert('请上传bmp,jpeg,png,jpg等图片类型')</script>");
                }

            }
            else
            {
                Response.Write("<script>alert('请选择要上传的图片')</script>");
            }
    }

    /// <summary>
    /// 判断上传内容能否按图片解码，且扩展名与解码后的图片格式一致
    /// </summary>
    private static bool ImageExtensionMatches(Stream stream, string extension)
    {
        // An empty extension can never match a decoder pattern, so it is rejected before decoding.
        if (String.IsNullOrEmpty(extension))
        {
            return false;
        }
        try
        {
            // GDI+ throws ArgumentException when the bytes are not a decodable image; the catch
            // below turns that into false.
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(stream))
            {
                // Finds the installed decoder whose format ID matches the decoded image, so the
                // check rests on the content rather than the name.
                foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
                {
                    if (codec.FormatID == img.RawFormat.Guid && codec.FilenameExtension != null)
                    {
                        // Decoder patterns look like "*.JPG;*.JPEG". Trimming the "*" leaves
                        // ".JPG", which matches the dot-prefixed extension from Path.GetExtension
                        // regardless of case.
                        foreach (string pattern in codec.FilenameExtension.Split(';'))
                        {
                            if (String.Equals(pattern.Trim().TrimStart('*'), extension, StringComparison.OrdinalIgnoreCase))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }
        catch (ArgumentException)
        {
        }
        finally
        {
            // Rewinds the upload stream on every path, so later reads of the same stream start
            // from the first byte.
            stream.Position = 0;
        }
        return false;
    }
}
