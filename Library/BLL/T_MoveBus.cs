using System;
using System.Data;
using Library.DAL;
using Library.Model;

namespace Library.BLL
{
    /// <summary>Transfers between stores (仓库调拨单): TM_IsCheck 0 new, 1 sent out, 2 received, 3 cancelled.</summary>
    public class T_MoveBus
    {
        private readonly T_MoveDAL dal = new T_MoveDAL();

        /// <summary>A new transfer number (仓库调拨单): CKDBD and the time.</summary>
        public string GetCKDBDNumber()
        {
            return "CKDBD" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }

        /// <summary>Adds the transfer; returns 0 and adds nothing when its number exists.</summary>
        public int Add(T_MoveModel model)
        {
            return dal.AddUnique(model, "TM_MoveNumber");
        }

        public bool Update(T_MoveModel model)
        {
            return dal.Update(model);
        }

        /// <summary>The transfer with this number, or null.</summary>
        public T_MoveModel GetModel(string moveNumber)
        {
            return dal.GetModelBy("TM_MoveNumber", moveNumber);
        }

        /// <summary>
        /// Transfers with their lines and goods; strWhere may name T_Move's, T_MoveDetails' and B_Goods' columns
        /// and end in an order by. The first columns stand in this order: TMD_MoveDetailsID, TMD_MoveNumber,
        /// BG_GoodsID, BG_GoodsCode, BG_GoodsName, BG_ColorID, TMD_NumberBy, TMD_Quantity, TMD_MeterBy.
        /// </summary>
        public DataSet GetMoveDetailList(string strWhere)
        {
            return DbHelperMySQL.Query(MoveDetailSelect + strWhere);
        }

        private const string MoveDetailSelect = "select TMD_MoveDetailsID, TMD_MoveNumber, BG_GoodsID, BG_GoodsCode, BG_GoodsName, BG_ColorID,"
            + " TMD_NumberBy, TMD_Quantity, TMD_MeterBy, BG_ColorName, TMD_UnitName, T_Move.*"
            + " from T_Move left join T_MoveDetails on TMD_MoveNumber=TM_MoveNumber left join B_Goods on BG_GoodsID=TMD_GoodsID where ";

        /// <summary>The lines of the transfer with this number, for its printed bill.</summary>
        public DataSet GetPrintDataList(string moveNumber)
        {
            return DbHelperMySQL.Query(MoveDetailSelect + "TM_MoveNumber=@move order by TMD_GoodsID", "@move", moveNumber);
        }

        /// <summary>
        /// Deletes the out and in bills the transfer made (调拨出库单, 调拨入库单), their lines and their stock
        /// movements, and takes those movements back out of the stores' stock.
        /// </summary>
        public void DeleteInandOut(string moveNumber)
        {
            string outBills = "select TO_OutNumber from T_Out where TO_OriginalNumber=@move and TO_OutType='调拨出库单'";
            string inBills = "select TI_InNumber from T_In where TI_OriginalNumber=@move and TI_InType='调拨入库单'";
            string bills = "(" + outBills + " union " + inBills + ")";
            DbHelperMySQL.ExecuteSql("update B_Inventory join (select BID_GoodsID, BID_StoresID, sum(BID_Quantity) as moved from B_InventoryDetails"
                + " where BID_InOutNumber in " + bills + " group by BID_GoodsID, BID_StoresID) m on m.BID_GoodsID=BI_GoodsID and m.BID_StoresID=BI_StoresID"
                + " set BI_Stock=BI_Stock-m.moved;"
                + " delete from B_InventoryDetails where BID_InOutNumber in " + bills + ";"
                + " delete from T_OutDetails where TOD_OutNumber in (" + outBills + ");"
                + " delete from T_InDetails where TID_InNumber in (" + inBills + ");"
                + " delete from T_Out where TO_OriginalNumber=@move and TO_OutType='调拨出库单';"
                + " delete from T_In where TI_OriginalNumber=@move and TI_InType='调拨入库单'", "@move", moveNumber);
        }
    }
}
