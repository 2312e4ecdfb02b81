using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class B_HistorySalePriceBus
    {
        private readonly B_HistorySalePriceDAL dal = new B_HistorySalePriceDAL();
    }
}
