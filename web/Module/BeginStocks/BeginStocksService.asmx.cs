/*
 * Exposes script-callable web methods through which browser pages edit the opening-stock detail
 * cart and read its totals. Each method builds a fresh BeginStocksCar and forwards one call to it,
 * so nothing is kept on the service or car object between requests. EnableSession gives every call
 * access to the caller's session. Rows are added by PID, then edited or removed by RowID, and the
 * length, count and money totals can be read at any point.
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
///BeginStocksService 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class BeginStocksService : System.Web.Services.WebService
{
    /// <summary>
    /// ASMX creates a new service instance per request, so fields placed here would not persist
    /// between calls.
    /// </summary>
    public BeginStocksService()
    {
    }

    #region BeginStocksCar（期初入库单明细车）

    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        BeginStocksCar CC = new BeginStocksCar();
        CC.Add(PID);
    }

    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        BeginStocksCar CC = new BeginStocksCar();
        return CC.Remove(RowID);
    }

    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        BeginStocksCar CC = new BeginStocksCar();
        CC.ClearCar();
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int RowID, int NumberBy)
    {
        BeginStocksCar CC = new BeginStocksCar();
        return CC.UpdateNumberBy(RowID, NumberBy);
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int RowID, decimal MeterBy)
    {
        BeginStocksCar CC = new BeginStocksCar();
        return CC.UpdateMeterBy(RowID, MeterBy);
    }

    /// <summary>
    /// The value arrives as SalePrice but is forwarded as the row's purchase price.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdatePriceBy(int RowID, decimal SalePrice)
    {
        BeginStocksCar CC = new BeginStocksCar();
        return CC.UpdatePurchasePriceBy(RowID, SalePrice);
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeter()
    {
        BeginStocksCar CC = new BeginStocksCar();
        return CC.GetTotalMeter();
    }

    /// <summary>
    /// Returned as decimal although row counts are set with int values.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public decimal GetTotalNumber()
    {
        BeginStocksCar CC = new BeginStocksCar();
        return CC.GetTotalNumber();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMoney()
    {
        BeginStocksCar CC = new BeginStocksCar();
        return CC.GetTotalMoney();
    }

    #endregion
}
