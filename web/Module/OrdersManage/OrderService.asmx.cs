/*
 * Gives browser scripts a session-enabled web API over the order detail cart: add by PID, remove
 * or edit a row by RowID, clear the cart, and read the length and count totals. Each method
 * constructs a new OrderCar and forwards to it, so the service holds no state of its own between
 * requests.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using VTSoft.Utility;
using System.Web.Script.Services;
using Library.BLL;

/// <summary>
/// OrderService 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class OrderService : System.Web.Services.WebService
{

    /// <summary>
    /// A new instance is created for each request, so nothing stored here would carry over.
    /// </summary>
    public OrderService()
    {
    }

    #region OrderCar（订单明细车）

    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        OrderCar CC = new OrderCar();
        CC.Add(PID);
    }

    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        OrderCar CC = new OrderCar();
        return CC.Remove(RowID);
    }

    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        OrderCar CC = new OrderCar();
        CC.ClearCar();
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int RowID, int NumberBy)
    {
        OrderCar CC = new OrderCar();
        return CC.UpdateNumberBy(RowID, NumberBy);
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int RowID, decimal MeterBy)
    {
        OrderCar CC = new OrderCar();
        return CC.UpdateMeterBy(RowID, MeterBy);
    }

    /// <summary>
    /// Sets the row's price through UpdateDanJia, the only price setter this service exposes; there
    /// is no matching money total here.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdateDanJia(int RowID, decimal DanJia)
    {
        OrderCar CC = new OrderCar();
        return CC.UpdateDanJia(RowID, DanJia);
    }


    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeter()
    {
        OrderCar CC = new OrderCar();
        return CC.GetTotalMeter();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalNumber()
    {
        OrderCar CC = new OrderCar();
        return CC.GetTotalNumber();
    }

    #endregion
}
