/*
 * Provides session-enabled script methods over the cash sales-return detail cart. Every method
 * instantiates CashSalesReturnCar, delegates a single operation and hands back its result, so no
 * state is kept on the service between requests. The flow is: add by PID; edit count, length or
 * sale price by RowID; remove or clear rows; then read the length, count and money totals.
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
///CashSalesReturnService 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class CashSalesReturnService : System.Web.Services.WebService
{

    /// <summary>
    /// ASMX builds a new object for each request, so this class holds nothing across calls.
    /// </summary>
    public CashSalesReturnService()
    {
    }

    #region CashSalesReturnCar（现金退货明细车）

    /// <summary>
    /// The value is passed to the car without validation here, and nothing is returned, so the
    /// script gets no success flag.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        CashSalesReturnCar CC = new CashSalesReturnCar();
        CC.Add(PID);
    }

    /// <summary>
    /// Returns the car's bool result to the script unchanged.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        CashSalesReturnCar CC = new CashSalesReturnCar();
        return CC.Remove(RowID);
    }

    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        CashSalesReturnCar CC = new CashSalesReturnCar();
        CC.ClearCar();
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int RowID, int NumberBy)
    {
        CashSalesReturnCar CC = new CashSalesReturnCar();
        return CC.UpdateNumberBy(RowID, NumberBy);
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int RowID, decimal MeterBy)
    {
        CashSalesReturnCar CC = new CashSalesReturnCar();
        return CC.UpdateMeterBy(RowID, MeterBy);
    }

    /// <summary>
    /// The SalePrice parameter is forwarded to UpdateSalePriceBy, setting the row's sale price.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdatePriceBy(int RowID, decimal SalePrice)
    {
        CashSalesReturnCar CC = new CashSalesReturnCar();
        return CC.UpdateSalePriceBy(RowID, SalePrice);
    }


    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeter()
    {
        CashSalesReturnCar CC = new CashSalesReturnCar();
        return CC.GetTotalMeter();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalNumber()
    {
        CashSalesReturnCar CC = new CashSalesReturnCar();
        return CC.GetTotalNumber();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMoney()
    {
        CashSalesReturnCar CC = new CashSalesReturnCar();
        return CC.GetTotalMoney();
    }
    #endregion
}
