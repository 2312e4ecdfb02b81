using System;
using System.Data;
using System.Linq;
using System.Web;
using Library.Model;

namespace Library.BLL
{
    /// <summary>
    /// The common part of the carts (BeginStocksCar, MoveCar, ...): a bill's draft lines, kept in the
    /// session under the cart's own key so that a page and its script service share them. A line
    /// holds the good (PID, its code as ProductID, ProductName, ColorID, ColorName), the pieces
    /// (NumberBy), the metres a piece (MeterBy), their product (Quantity) and the price (GoodsPrice).
    /// </summary>
    public abstract class GoodsCar
    {
        private readonly string sessionKey;

        protected GoodsCar(string sessionKey)
        {
            this.sessionKey = sessionKey;
        }

        /// <summary>The price a new line starts with.</summary>
        protected abstract decimal StartPrice(B_GoodsModel goods);

        protected DataTable Data
        {
            get
            {
                DataTable dt = HttpContext.Current.Session[sessionKey] as DataTable;
                if (dt == null)
                {
                    dt = new DataTable();
                    dt.Columns.Add("RowID", typeof(int));
                    dt.Columns.Add("PID", typeof(int));
                    dt.Columns.Add("ProductID", typeof(string));
                    dt.Columns.Add("ProductName", typeof(string));
                    dt.Columns.Add("ColorID", typeof(string));
                    dt.Columns.Add("ColorName", typeof(string));
                    dt.Columns.Add("NumberBy", typeof(int));
                    dt.Columns.Add("MeterBy", typeof(decimal));
                    dt.Columns.Add("Quantity", typeof(decimal));
                    dt.Columns.Add("GoodsPrice", typeof(decimal));
                    AddColumns(dt);
                    HttpContext.Current.Session[sessionKey] = dt;
                }
                return dt;
            }
        }

        /// <summary>Columns a cart holds beside the common ones.</summary>
        protected virtual void AddColumns(DataTable dt) { }

        /// <summary>Adds a line for the good; returns the new line, or null when there is no such good.</summary>
        protected DataRow AddLine(int pid)
        {
            B_GoodsModel goods = new B_GoodsBus().GetModel(pid);
            if (goods == null) return null;
            DataTable dt = Data;
            DataRow row = dt.NewRow();
            row["RowID"] = dt.Rows.Count == 0 ? 1 : dt.Rows.Cast<DataRow>().Max(r => (int)r["RowID"]) + 1;
            row["PID"] = pid;
            row["ProductID"] = goods.BG_GoodsCode;
            row["ProductName"] = goods.BG_GoodsName;
            row["ColorID"] = goods.BG_ColorID;
            row["ColorName"] = goods.BG_ColorName;
            row["NumberBy"] = 0;
            row["MeterBy"] = 0m;
            row["Quantity"] = 0m;
            row["GoodsPrice"] = StartPrice(goods);
            dt.Rows.Add(row);
            return row;
        }

        public void Add(int pid)
        {
            AddLine(pid);
        }

        protected DataRow Line(int rowId)
        {
            return Data.Rows.Cast<DataRow>().FirstOrDefault(r => (int)r["RowID"] == rowId);
        }

        public bool Remove(int rowId)
        {
            DataRow row = Line(rowId);
            if (row == null) return false;
            Data.Rows.Remove(row);
            return true;
        }

        public void ClearCar()
        {
            HttpContext.Current.Session.Remove(sessionKey);
        }

        public DataTable GetCarData()
        {
            return Data;
        }

        public int GetRowCount()
        {
            return Data.Rows.Count;
        }

        /// <summary>Sets a column of the line; returns false when there is no such line.</summary>
        protected bool Set(int rowId, string column, object value)
        {
            DataRow row = Line(rowId);
            if (row == null) return false;
            row[column] = value;
            row["Quantity"] = (int)row["NumberBy"] * (decimal)row["MeterBy"];
            return true;
        }

        public bool UpdateNumberBy(int rowId, int numberBy)
        {
            return Set(rowId, "NumberBy", numberBy);
        }

        public bool UpdateMeterBy(int rowId, decimal meterBy)
        {
            return Set(rowId, "MeterBy", meterBy);
        }

        public int GetTotalNumber()
        {
            return Data.Rows.Cast<DataRow>().Sum(r => (int)r["NumberBy"]);
        }

        public decimal GetTotalMeter()
        {
            return Data.Rows.Cast<DataRow>().Sum(r => (decimal)r["Quantity"]);
        }

        public decimal GetTotalMoney()
        {
            return Data.Rows.Cast<DataRow>().Sum(r => (decimal)r["Quantity"] * (decimal)r["GoodsPrice"]);
        }
    }
}
