using System;
using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>Stock counts: one row a count of a store, with its surplus (Over) and loss (Lost) totals.</summary>
    public class B_CheckGoodsBus
    {
        private readonly B_CheckGoodsDAL dal = new B_CheckGoodsDAL();

        /// <summary>Adds the count; returns 0 and adds nothing when its number exists.</summary>
        public int Add(B_CheckGoodsModel model)
        {
            return dal.AddUnique(model, "BCG_CheckNumber");
        }

        /// <summary>A new count number (盘点单): PD and the time.</summary>
        public string GetPDNumber()
        {
            return "PD" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>The counts, newest first.</summary>
        public DataSet GetAllList()
        {
            return dal.GetList(0, "", "BCG_ID desc");
        }
    }
}
