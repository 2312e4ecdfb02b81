/*
 * Gives browser script a purchase cart: every web method creates a PurchaseCar and passes the call
 * through. Unlike the other cart services in this document, lines are keyed by PID, so delete and
 * the updates address a line by product ID rather than by a row number, and no totals are offered.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Library.BLL;
using Library.Model;
using System.Web.Script.Serialization;
using System.Web.Script.Services;

/// <summary>
/// PurchaseService 的摘要说明
/// </summary>
[ScriptService]
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class PurchaseService : System.Web.Services.WebService
{

    public PurchaseService()
    {
    }
    //添加到购物车
    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        // Only PID is given here; count, meters and price are set afterwards through the Update
        // methods.
        PurchaseCar car = new PurchaseCar();
        car.Add(PID);
    }
    //删除单行
    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int PID)
    {
        PurchaseCar car = new PurchaseCar();
        return car.Remove(PID);
    }
    //清除全部
    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        PurchaseCar car = new PurchaseCar();
        car.ClearCar();
    }
    //修改数量
    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int PID, int NumberBy)
    {
        PurchaseCar car = new PurchaseCar();
        return car.UpdateNumberBy(PID, NumberBy);
    }
    //修改米数
    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int PID, decimal MeterBy)
    {
        // MeterBy is decimal while NumberBy is int, so fractional meters pass through but counts
        // cannot.
        PurchaseCar car = new PurchaseCar();
        return car.UpdateMeterBy(PID, MeterBy);
    }

    //修改成本价
    [WebMethod(EnableSession = true)]
    public bool UpdateDanJiaBy(int PID, decimal DanJia)
    {
        // The web method is named UpdateDanJiaBy but calls the car's UpdateDanJia, so script must
        // use the web method's name.
        PurchaseCar car = new PurchaseCar();
        return car.UpdateDanJia(PID, DanJia);
    }
}
