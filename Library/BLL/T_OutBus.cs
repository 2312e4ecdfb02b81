using System;
using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    public class T_OutBus
    {
        private readonly T_OutDAL dal = new T_OutDAL();

        /// <summary>A new transfer-out bill number (调拨出库单): DBCKD and the time.</summary>
        public string GetDBCKDNumber()
        {
            return "DBCKD" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        public int Add(T_OutModel model)
        {
            return dal.Add(model);
        }
    }
}
