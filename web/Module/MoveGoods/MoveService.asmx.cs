/*
 * Exposes script-callable methods that maintain the transfer-order detail cart for browser pages.
 * Every call creates a new MoveCar and delegates to it, with EnableSession set so the call can
 * reach the caller's session; the service itself keeps no state. Unlike the sales and purchase
 * cart services, it has no price update and no money total.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VTSoft.Utility;
using Library.BLL;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Script.Services;

/// <summary>
///MoveService 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class MoveService : System.Web.Services.WebService
{
    public MoveService()
    {
    }

    #region 调拨单代码

    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        MoveCar CC = new MoveCar();
        CC.Add(PID);
    }

    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        MoveCar CC = new MoveCar();
        return CC.Remove(RowID);
    }

    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        MoveCar CC = new MoveCar();
        CC.ClearCar();
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int RowID, int NumberBy)
    {
        MoveCar CC = new MoveCar();
        return CC.UpdateNumberBy(RowID, NumberBy);

    }

    /// <summary>
    /// MeterBy is decimal while NumberBy is int, so lengths may be fractional but counts cannot.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int RowID, decimal MeterBy)
    {
        MoveCar CC = new MoveCar();
        return CC.UpdateMeterBy(RowID, MeterBy);

    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeter()
    {
        MoveCar CC = new MoveCar();
        return CC.GetTotalMeter();
    }

    /// <summary>
    /// The count total comes back as decimal even though each row's count is an int.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public decimal GetTotalNumber()
    {
        MoveCar CC = new MoveCar();
        return CC.GetTotalNumber();
    }

    #endregion
}
