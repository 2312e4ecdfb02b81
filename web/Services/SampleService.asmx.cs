/*
 * Gives browser scripts session-enabled access to the sample detail cart. Each method creates a
 * SampleCar, invokes one operation and returns its outcome, so the service retains nothing between
 * requests. Clients add rows by PID; change count, length or sale price and remove rows by RowID;
 * clear the cart; and read the length, count and money totals.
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
///SampleService 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class SampleService : System.Web.Services.WebService
{
    /// <summary>
    /// A new instance is built for each request, so fields here would not carry state across calls.
    /// </summary>
    public SampleService()
    {
    }

    #region SampleCar（样品明细车）

    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        SampleCar CC = new SampleCar();
        CC.Add(PID);
    }

    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        SampleCar CC = new SampleCar();
        return CC.Remove(RowID);
    }

    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        SampleCar CC = new SampleCar();
        CC.ClearCar();
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int RowID, int NumberBy)
    {
        SampleCar CC = new SampleCar();
        return CC.UpdateNumberBy(RowID, NumberBy);
    }

    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int RowID, decimal MeterBy)
    {
        SampleCar CC = new SampleCar();
        return CC.UpdateMeterBy(RowID, MeterBy);

    }

    /// <summary>
    /// Routes the price to UpdateSalePriceBy, so it sets the row's sale price.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool UpdatePriceBy(int RowID, decimal SalePrice)
    {
        SampleCar CC = new SampleCar();
        return CC.UpdateSalePriceBy(RowID, SalePrice);
    }


    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeter()
    {
        SampleCar CC = new SampleCar();
        return CC.GetTotalMeter();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalNumber()
    {
        SampleCar CC = new SampleCar();
        return CC.GetTotalNumber();
    }

    /// <summary>
    /// Returns the money total as computed by SampleCar, as a decimal.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public decimal GetTotalMoney()
    {
        SampleCar CC = new SampleCar();
        return CC.GetTotalMoney();
    }

    #endregion
}
