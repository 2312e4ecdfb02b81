/*
 * Lets client script drive an OverOrdersCar: a row is added by product ID, then addressed by RowID
 * for delete and edits, and totals of meters, count and money are read back. Each web method makes
 * a fresh car and forwards to it, so state between calls must live outside the instance;
 * EnableSession makes the session available to it.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Library.BLL;
using Library.Model;
using System.Web.Script.Serialization;
using System.Web.Script.Services;

/// <summary>
/// OverOrdersService 的摘要说明
/// </summary>
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[ScriptService]
public class OverOrdersService : System.Web.Services.WebService
{
   

    public OverOrdersService()
    {
    }
    //添加到购物车
    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID)
    {
        // Add returns nothing, so script needs the new row's RowID from elsewhere before calling
        // the row-level methods.
        OverOrdersCar car = new OverOrdersCar();
        car.Add(PID);
    }
    //删除单行
    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        OverOrdersCar car = new OverOrdersCar();
        return car.Remove(RowID);
    }
    //清除全部
    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        OverOrdersCar car = new OverOrdersCar();
        car.ClearCar();
    }
    //修改数量
    [WebMethod(EnableSession = true)]
    public bool UpdateNumberBy(int RowID,int NumberBy)
    {
        OverOrdersCar car = new OverOrdersCar();
        return car.UpdateNumberBy(RowID, NumberBy);
    }
    //修改米数
    [WebMethod(EnableSession = true)]
    public bool UpdateMeterBy(int RowID, decimal MeterBy)
    {
        OverOrdersCar car = new OverOrdersCar();
        return car.UpdateMeterBy(RowID, MeterBy);
    }
    //修改成本价
    [WebMethod(EnableSession = true)]
    public bool UpdatePriceBy(int RowID, decimal SalePrice)
    {
        // The web method is UpdatePriceBy with a SalePrice argument, but it calls
        // UpdatePurchasePriceBy, so the value is stored through the car's purchase-price update.
        OverOrdersCar car = new OverOrdersCar();
        return car.UpdatePurchasePriceBy(RowID, SalePrice);
    }

    //总米数
    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeter()
    {
        OverOrdersCar car = new OverOrdersCar();
        return car.GetTotalMeter();
    }
    //总数量
    [WebMethod(EnableSession = true)]
    public decimal GetTotalNumber()
    {
        // The total count is returned as decimal even though NumberBy is set as an int.
        OverOrdersCar car = new OverOrdersCar();
        return car.GetTotalNumber();
    }
    //总金额
    [WebMethod(EnableSession = true)]
    public decimal GetTotalMoney()
    {
        OverOrdersCar car = new OverOrdersCar();
        return car.GetTotalMoney();
    }
}
