/*
 * Offers script-callable, session-enabled methods over the LostOrdersCar detail cart. Each method
 * creates a LostOrdersCar, forwards one call and returns what it returns, so the service itself
 * stores nothing between requests. Callers add rows by PID; change count, length or sale price by
 * RowID; remove or clear rows; and read the length, count and money totals.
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
///LostOrdersService 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class LostOrdersService : System.Web.Services.WebService
{

    /// <summary>
    /// There is no per-instance state: ASMX constructs this class afresh for each request.
    /// </summary>
    public LostOrdersService()
    {
    }

    #region LostOrdersCar（订单明细车）

    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        LostOrdersCar CC = new LostOrdersCar();
        CC.Add(PID);
    }

    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        LostOrdersCar CC = new LostOrdersCar();
        return CC.Remove(RowID);
    }

    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        LostOrdersCar CC = new LostOrdersCar();
        CC.ClearCar();
    }

    /// <summary>
    /// NumberBy is an int, so fractional counts cannot be sent.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int RowID, int NumberBy)
    {
        LostOrdersCar CC = new LostOrdersCar();
        return CC.UpdateNumberBy(RowID, NumberBy);
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int RowID, decimal MeterBy)
    {
        LostOrdersCar CC = new LostOrdersCar();
        return CC.UpdateMeterBy(RowID, MeterBy);

    }

    /// <summary>
    /// Passes SalePrice to UpdateSalePriceBy, so the update targets the row's sale price.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdatePriceBy(int RowID, decimal SalePrice)
    {
        LostOrdersCar CC = new LostOrdersCar();
        return CC.UpdateSalePriceBy(RowID, SalePrice);
    }


    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeter()
    {
        LostOrdersCar CC = new LostOrdersCar();
        return CC.GetTotalMeter();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalNumber()
    {
        LostOrdersCar CC = new LostOrdersCar();
        return CC.GetTotalNumber();
    }

    /// <summary>
    /// Unlike OrderService, this cart also reports a money total.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public decimal GetTotalMoney()
    {
        LostOrdersCar CC = new LostOrdersCar();
        return CC.GetTotalMoney();
    }

    #endregion
}
