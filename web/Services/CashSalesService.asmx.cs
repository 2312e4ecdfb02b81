/*
 * Serves browser scripts with session-enabled methods for the cash-sale outbound detail cart. Each
 * request gets a new CashSaleCar, one forwarded call and its result, so no state sits on the
 * service. Rows are added by PID, their count, length and sale price are then changed by RowID,
 * and the three totals can be read back.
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
///CashSalesService 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class CashSalesService : System.Web.Services.WebService
{
    /// <summary>
    /// Because ASMX constructs this class for each request, instance fields would not survive from
    /// one call to the next.
    /// </summary>
    public CashSalesService()
    {
    }

    #region XiaoShouChuKuBiao（现金销售出库明细车）

    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        CashSaleCar CC = new CashSaleCar();
        CC.Add(PID);
    }

    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        CashSaleCar CC = new CashSaleCar();
        return CC.Remove(RowID);
    }

    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        CashSaleCar CC = new CashSaleCar();
        CC.ClearCar();
    }

    /// <summary>
    /// Count changes take an int; the length and price changes below take decimal.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int RowID, int NumberBy)
    {
        CashSaleCar CC = new CashSaleCar();
        return CC.UpdateNumberBy(RowID, NumberBy);
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int RowID, decimal MeterBy)
    {
        CashSaleCar CC = new CashSaleCar();
        return CC.UpdateMeterBy(RowID, MeterBy);
    }

    /// <summary>
    /// Forwarded to UpdateSalePriceBy, so the row's sale price is what changes.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdatePriceBy(int RowID, decimal SalePrice)
    {
        CashSaleCar CC = new CashSaleCar();
        return CC.UpdateSalePriceBy(RowID, SalePrice);
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeter()
    {
        CashSaleCar CC = new CashSaleCar();
        return CC.GetTotalMeter();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalNumber()
    {
        CashSaleCar CC = new CashSaleCar();
        return CC.GetTotalNumber();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMoney()
    {
        CashSaleCar CC = new CashSaleCar();
        return CC.GetTotalMoney();
    }
    #endregion
}
