/*
 * Lets browser script drive a check-goods cart: ScriptService makes each web method callable from
 * client script, and every method builds a new CheckGoodsCar and forwards its arguments to it. The
 * car object lives for one call only, so anything that must carry over between calls, such as
 * added rows, has to be held outside the instance; EnableSession on every method makes the session
 * available for that.
 */
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using Library.BLL;
using Library.Model;
using System.Web.Script.Serialization;
using System.Web.Script.Services;

/// <summary>
/// CheckGoodsService 的摘要说明
/// </summary>
[ScriptService]
[WebService(Namespace = "http://tempuri.org/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
public class CheckGoodsService : System.Web.Services.WebService
{

    public CheckGoodsService()
    {
    }
    //添加到购物车
    [WebMethod(EnableSession = true)]
    public void AddToCart(int PID, int StoreID)
    {
        // A row is added from a product and store pair; nothing is returned, so script cannot tell
        // from this call whether the add took effect.
        CheckGoodsCar car = new CheckGoodsCar();
        car.Add(PID, StoreID);
    }
    //删除单行
    [WebMethod(EnableSession = true)]
    public bool DeleteFromCart(int RowID)
    {
        // Rows are addressed by RowID here, not by product ID, and the bool comes straight from
        // the car.
        CheckGoodsCar car = new CheckGoodsCar();
        return car.Remove(RowID);
    }
    //清除全部
    [WebMethod(EnableSession = true)]
    public void ClearCar()
    {
        CheckGoodsCar car = new CheckGoodsCar();
        car.ClearCar();
    }
    //修改数量
    [WebMethod(EnableSession = true)]
    public bool UpdateCheckQuantity(int RowID, decimal CheckQuantity)
    {
        CheckGoodsCar car = new CheckGoodsCar();
        return car.UpdateCheckQuantity(RowID, CheckQuantity);
    }

    //总米数
    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeterPY()
    {
        CheckGoodsCar car = new CheckGoodsCar();
        return car.GetTotalMeterPY();
    }

    /// <summary>
    /// PY and PK figures come in pairs for meters and money; each getter returns the car's value
    /// with no rounding.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public decimal GetTotalMeterPK()
    {
        CheckGoodsCar car = new CheckGoodsCar();
        return car.GetTotalMeterPK();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMoneyPY()
    {
        CheckGoodsCar car = new CheckGoodsCar();
        return car.GetTotalMoneyPY();
    }

    [WebMethod(EnableSession = true)]
    public decimal GetTotalMoneyPK()
    {
        CheckGoodsCar car = new CheckGoodsCar();
        return car.GetTotalMoneyPK();
    }

}
