/*
 * Wraps the purchase-return detail cart in session-enabled web methods that browser scripts can
 * call. Each method creates a PurchaseReturnCar, makes one call on it and returns the result,
 * leaving no state on the service itself. Rows are added by PID, their count, length and price are
 * edited by RowID, and then the totals are read.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using Library.BLL;

/// <summary>
/// PurchaseReturnService 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class PurchaseReturnService : System.Web.Services.WebService
{

    /// <summary>
    /// ASMX creates one instance per request, so nothing stored on it would persist.
    /// </summary>
    public PurchaseReturnService()
    {
    }

    #region PurchaseReturnCar（采购退货明细车）

    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        PurchaseReturnCar CC = new PurchaseReturnCar();
        CC.Add(PID);
    }

    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        PurchaseReturnCar CC = new PurchaseReturnCar();
        return CC.Remove(RowID);
    }

    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        PurchaseReturnCar CC = new PurchaseReturnCar();
        CC.ClearCar();
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int RowID, int NumberBy)
    {
        PurchaseReturnCar CC = new PurchaseReturnCar();
        return CC.UpdateNumberBy(RowID, NumberBy);
    }

    /// <summary>
    /// Length is decimal, so fractional values such as 2.5 are accepted.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int RowID, decimal MeterBy)
    {
        PurchaseReturnCar CC = new PurchaseReturnCar();
        return CC.UpdateMeterBy(RowID, MeterBy);
    }

    /// <summary>
    /// Although the parameter is named SalePrice, it is sent to UpdatePurchasePriceBy and becomes
    /// the row's purchase price.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdatePriceBy(int RowID, decimal SalePrice)
    {
        PurchaseReturnCar CC = new PurchaseReturnCar();
        return CC.UpdatePurchasePriceBy(RowID, SalePrice);
    }


    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeter()
    {
        PurchaseReturnCar CC = new PurchaseReturnCar();
        return CC.GetTotalMeter();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalNumber()
    {
        PurchaseReturnCar CC = new PurchaseReturnCar();
        return CC.GetTotalNumber();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMoney()
    {
        PurchaseReturnCar CC = new PurchaseReturnCar();
        return CC.GetTotalMoney();
    }
    #endregion
}
