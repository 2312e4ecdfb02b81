/*
 * Lets browser pages manage the sales-return detail cart through session-enabled script methods.
 * Each call makes a new SaleReturnCar, performs one operation on it and returns its result, so the
 * service keeps nothing between calls. Clients add rows by PID, edit or remove them by RowID, and
 * read the length, count and money totals.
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
/// SaleReturnService 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class SaleReturnService : System.Web.Services.WebService
{
    /// <summary>
    /// A fresh instance serves each request, so any field added here would be lost between calls.
    /// </summary>
    public SaleReturnService()
    {
    }

    #region SaleReturnCar（销售退货明细车）

    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        SaleReturnCar CC = new SaleReturnCar();
        CC.Add(PID);
    }

    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        SaleReturnCar CC = new SaleReturnCar();
        return CC.Remove(RowID);
    }

    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        SaleReturnCar CC = new SaleReturnCar();
        CC.ClearCar();
    }

    /// <summary>
    /// Counts are whole numbers, while the length and price updates below accept decimals.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int RowID, int NumberBy)
    {
        SaleReturnCar CC = new SaleReturnCar();
        return CC.UpdateNumberBy(RowID, NumberBy);
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int RowID, decimal MeterBy)
    {
        SaleReturnCar CC = new SaleReturnCar();
        return CC.UpdateMeterBy(RowID, MeterBy);
    }

    /// <summary>
    /// Forwards to UpdateSalePriceBy, so the given value becomes the row's sale price.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdatePriceBy(int RowID, decimal SalePrice)
    {
        SaleReturnCar CC = new SaleReturnCar();
        return CC.UpdateSalePriceBy(RowID, SalePrice);
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeter()
    {
        SaleReturnCar CC = new SaleReturnCar();
        return CC.GetTotalMeter();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalNumber()
    {
        SaleReturnCar CC = new SaleReturnCar();
        return CC.GetTotalNumber();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMoney()
    {
        SaleReturnCar CC = new SaleReturnCar();
        return CC.GetTotalMoney();
    }
    #endregion
}
