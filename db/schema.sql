-- The database of the site (MariaDB). Tables and columns carry the names the code uses.
SET NAMES utf8mb4;

CREATE TABLE B_CheckGoodsDetails (
  BCGD_ID int NOT NULL AUTO_INCREMENT,
  BCGD_CheckNumber varchar(100),
  BCGD_CheckQuantity decimal(18,4) NOT NULL DEFAULT 0,
  BCGD_Created datetime,
  BCGD_CreatedBy varchar(100),
  BCGD_GoodsID int NOT NULL DEFAULT 0,
  BCGD_Modified datetime,
  BCGD_ModifiedBy varchar(100),
  BCGD_Price decimal(18,4) NOT NULL DEFAULT 0,
  BCGD_Quantity decimal(18,4) NOT NULL DEFAULT 0,
  BCGD_StockQuantity decimal(18,4) NOT NULL DEFAULT 0,
  PRIMARY KEY (BCGD_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE B_CheckGoods (
  BCG_ID int NOT NULL AUTO_INCREMENT,
  BCG_CheckNumber varchar(100),
  BCG_CheckTime datetime,
  BCG_CheckUser varchar(100),
  BCG_Created datetime,
  BCG_CreatedBy varchar(100),
  BCG_LostMoney decimal(18,4) NOT NULL DEFAULT 0,
  BCG_LostNum decimal(18,4) NOT NULL DEFAULT 0,
  BCG_Modified datetime,
  BCG_ModifiedBy varchar(100),
  BCG_OverMoney decimal(18,4) NOT NULL DEFAULT 0,
  BCG_OverNum decimal(18,4) NOT NULL DEFAULT 0,
  BCG_Status varchar(100),
  BCG_StoresID int NOT NULL DEFAULT 0,
  BCG_StoresName varchar(100),
  PRIMARY KEY (BCG_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE B_Customers (
  BC_CustomerID int NOT NULL AUTO_INCREMENT,
  BC_CustomerName varchar(100),
  BC_CustomerSpell varchar(100),
  BC_UserID varchar(100),
  BC_QiChuMoney decimal(18,4) NOT NULL DEFAULT 0,
  PRIMARY KEY (BC_CustomerID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE B_DropDownFiled (
  BDD_DropFiledID int NOT NULL AUTO_INCREMENT,
  BDD_Created datetime,
  BDD_CreatedBy varchar(100),
  BDD_DropFiledName varchar(100),
  BDD_DropFiledValue varchar(100),
  BDD_IsOrder int NOT NULL DEFAULT 0,
  BDD_Modified datetime,
  BDD_ModifiedBy varchar(100),
  PRIMARY KEY (BDD_DropFiledID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE B_Goods (
  BG_GoodsID int NOT NULL AUTO_INCREMENT,
  BG_ChenFeng varchar(100),
  BG_ColorID varchar(100),
  BG_ColorName varchar(100),
  BG_Created datetime,
  BG_CreatedBy varchar(100),
  BG_FactoryCode varchar(100),
  BG_FuKuang varchar(100),
  BG_GoodTypeID int NOT NULL DEFAULT 0,
  BG_GoodsCode varchar(100),
  BG_GoodsName varchar(100),
  BG_GoodsPic varchar(500),
  BG_GoodsSpell varchar(100),
  BG_HighStock decimal(18,4) NOT NULL DEFAULT 0,
  BG_InPrice decimal(18,4) NOT NULL DEFAULT 0,
  BG_LowPrice decimal(18,4) NOT NULL DEFAULT 0,
  BG_LowStock decimal(18,4) NOT NULL DEFAULT 0,
  BG_Modified datetime,
  BG_ModifiedBy varchar(100),
  BG_OutPrice decimal(18,4) NOT NULL DEFAULT 0,
  BG_Remarks varchar(500),
  BG_RollerNumber varchar(100),
  BG_StockAlarm varchar(100),
  BG_SupplierID int NOT NULL DEFAULT 0,
  BG_SupplierName varchar(100),
  BG_UnitName varchar(100),
  PRIMARY KEY (BG_GoodsID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE B_HistorySalePrice (
  BHSP_ID int NOT NULL AUTO_INCREMENT,
  BHSP_AddTime datetime,
  BHSP_Created datetime,
  BHSP_CreatedBy varchar(100),
  BHSP_GoodsID int NOT NULL DEFAULT 0,
  BHSP_SalePrice decimal(18,4) NOT NULL DEFAULT 0,
  BHSP_UserID varchar(100),
  PRIMARY KEY (BHSP_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE B_InventoryDetails (
  BID_ID int NOT NULL AUTO_INCREMENT,
  BID_CorSID int NOT NULL DEFAULT 0,
  BID_CorSName varchar(100),
  BID_Created datetime,
  BID_CreatedBy varchar(100),
  BID_GoodsID int NOT NULL DEFAULT 0,
  BID_InOutNumber varchar(100),
  BID_InOutType varchar(100),
  BID_MeterBy decimal(18,4) NOT NULL DEFAULT 0,
  BID_Modified datetime,
  BID_ModifiedBy varchar(100),
  BID_NumberBy int NOT NULL DEFAULT 0,
  BID_Quantity decimal(18,4) NOT NULL DEFAULT 0,
  BID_StoresID int NOT NULL DEFAULT 0,
  BID_StoresName varchar(100),
  PRIMARY KEY (BID_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE B_Inventory (
  BI_ID int NOT NULL AUTO_INCREMENT,
  BI_Created datetime,
  BI_CreatedBy varchar(100),
  BI_GoodsID int NOT NULL DEFAULT 0,
  BI_Modified datetime,
  BI_ModifiedBy varchar(100),
  BI_Stock decimal(18,4) NOT NULL DEFAULT 0,
  BI_StoresID int NOT NULL DEFAULT 0,
  BI_StoresName varchar(100),
  PRIMARY KEY (BI_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE B_Stores (
  BS_StoresID int NOT NULL AUTO_INCREMENT,
  BS_StoresName varchar(100),
  PRIMARY KEY (BS_StoresID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE B_Suppliers (
  BS_SupplierID int NOT NULL AUTO_INCREMENT,
  BS_SupplierCode varchar(100),
  BS_SupplierName varchar(100),
  BS_SupplierSpell varchar(100),
  BS_UserID varchar(100),
  BS_QiChuMoney decimal(18,4) NOT NULL DEFAULT 0,
  PRIMARY KEY (BS_SupplierID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE S_Department (
  SD_DepartmentID int NOT NULL AUTO_INCREMENT,
  SD_DepName varchar(100),
  PRIMARY KEY (SD_DepartmentID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE S_Logs (
  SL_ID int NOT NULL AUTO_INCREMENT,
  SL_CreateTime datetime,
  SL_Description varchar(500),
  SL_IP varchar(100),
  SL_Page varchar(500),
  SL_UserID varchar(50),
  PRIMARY KEY (SL_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE S_Users (
  SU_UserID varchar(50) NOT NULL,
  SU_Password varchar(100),
  SU_IsSuper int NOT NULL DEFAULT 0,
  SU_StoresID int NOT NULL DEFAULT 0,
  SU_RealName varchar(100),
  PRIMARY KEY (SU_UserID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_InDetails (
  TID_InDetailID int NOT NULL AUTO_INCREMENT,
  TID_Created datetime,
  TID_CreatedBy varchar(100),
  TID_Discount decimal(18,4) NOT NULL DEFAULT 0,
  TID_GoodsID int NOT NULL DEFAULT 0,
  TID_GoodsPrice decimal(18,4) NOT NULL DEFAULT 0,
  TID_InNumber varchar(100),
  TID_MeterBy decimal(18,4) NOT NULL DEFAULT 0,
  TID_Modified datetime,
  TID_ModifiedBy varchar(100),
  TID_NumberBy int NOT NULL DEFAULT 0,
  TID_Quantity decimal(18,4) NOT NULL DEFAULT 0,
  TID_UnitName varchar(100),
  PRIMARY KEY (TID_InDetailID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_In (
  TI_ID int NOT NULL AUTO_INCREMENT,
  TI_ApprovalStatus varchar(100),
  TI_ApprovalTime datetime,
  TI_ApprovalUser varchar(100),
  TI_CashDiscount decimal(18,4) NOT NULL DEFAULT 0,
  TI_CheckTime datetime,
  TI_CheckUser varchar(100),
  TI_CreateUser varchar(100),
  TI_Created datetime,
  TI_CreatedBy varchar(100),
  TI_InNumber varchar(100),
  TI_InStatus varchar(100),
  TI_InType varchar(100),
  TI_IsPrint tinyint(1) NOT NULL DEFAULT 0,
  TI_Location varchar(100),
  TI_Modified datetime,
  TI_ModifiedBy varchar(100),
  TI_OriginalNumber varchar(100),
  TI_PaymentWay varchar(100),
  TI_Remarks varchar(500),
  TI_ReturnReasons varchar(500),
  TI_SumMoney decimal(18,4) NOT NULL DEFAULT 0,
  TI_SupplierID int NOT NULL DEFAULT 0,
  TI_SupplierName varchar(100),
  TI_WareHouse varchar(100),
  TI_WareHouseID int NOT NULL DEFAULT 0,
  TI_YuShouKuan decimal(18,4) NOT NULL DEFAULT 0,
  PRIMARY KEY (TI_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_MoveDetails (
  TMD_MoveDetailsID int NOT NULL AUTO_INCREMENT,
  TMD_Created datetime,
  TMD_CreatedBy varchar(100),
  TMD_GoodsID int NOT NULL DEFAULT 0,
  TMD_GoodsPrice decimal(18,4) NOT NULL DEFAULT 0,
  TMD_MeterBy decimal(18,4) NOT NULL DEFAULT 0,
  TMD_Modified datetime,
  TMD_ModifiedBy varchar(100),
  TMD_MoveNumber varchar(100),
  TMD_NumberBy int NOT NULL DEFAULT 0,
  TMD_Quantity decimal(18,4) NOT NULL DEFAULT 0,
  TMD_UnitName varchar(100),
  PRIMARY KEY (TMD_MoveDetailsID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_Move (
  TM_ID int NOT NULL AUTO_INCREMENT,
  TM_CheckTime datetime,
  TM_CheckUser varchar(100),
  TM_CreateTime datetime,
  TM_CreateUser varchar(100),
  TM_Created datetime,
  TM_CreatedBy varchar(100),
  TM_IsCheck varchar(100),
  TM_IsPrint tinyint(1) NOT NULL DEFAULT 0,
  TM_Modified datetime,
  TM_ModifiedBy varchar(100),
  TM_MoveNumber varchar(100),
  TM_ReceiptTime datetime,
  TM_ReceiptUser varchar(100),
  TM_Remark varchar(500),
  TM_Ware varchar(100),
  TM_WareID int NOT NULL DEFAULT 0,
  TM_WareOut varchar(100),
  TM_WareOutID int NOT NULL DEFAULT 0,
  PRIMARY KEY (TM_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_OrderDetails (
  TOD_OrderDetailID int NOT NULL AUTO_INCREMENT,
  TOD_GoodsPrice decimal(18,4) NOT NULL DEFAULT 0,
  TOD_MeterBy decimal(18,4) NOT NULL DEFAULT 0,
  TOD_Modified datetime,
  TOD_ModifiedBy varchar(100),
  TOD_NumberBy int NOT NULL DEFAULT 0,
  TOD_Quantity decimal(18,4) NOT NULL DEFAULT 0,
  TOD_OrderNumber varchar(100),
  TOD_GoodsID int NOT NULL DEFAULT 0,
  TOD_UnitName varchar(100),
  TOD_Created datetime,
  TOD_CreatedBy varchar(100),
  PRIMARY KEY (TOD_OrderDetailID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_Orders (
  TO_ID int NOT NULL AUTO_INCREMENT,
  TO_CreatUserID varchar(100),
  TO_Created datetime,
  TO_CustomerID int NOT NULL DEFAULT 0,
  TO_CustomerName varchar(100),
  TO_Modified datetime,
  TO_ModifiedBy varchar(100),
  TO_OrderNumber varchar(100),
  TO_Progress varchar(100),
  TO_Remarks varchar(500),
  TO_WhyStop varchar(500),
  TO_SumMoney decimal(18,4) NOT NULL DEFAULT 0,
  TO_CreatedBy varchar(100),
  PRIMARY KEY (TO_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_OutDetails (
  TOD_OutDetailID int NOT NULL AUTO_INCREMENT,
  TOD_Created datetime,
  TOD_CreatedBy varchar(100),
  TOD_FactMeterBy decimal(18,4) NOT NULL DEFAULT 0,
  TOD_FactQuantity decimal(18,4) NOT NULL DEFAULT 0,
  TOD_GoodsID int NOT NULL DEFAULT 0,
  TOD_GoodsPrice decimal(18,4) NOT NULL DEFAULT 0,
  TOD_MeterBy decimal(18,4) NOT NULL DEFAULT 0,
  TOD_Modified datetime,
  TOD_ModifiedBy varchar(100),
  TOD_NumberBy int NOT NULL DEFAULT 0,
  TOD_OutNumber varchar(100),
  TOD_Quantity decimal(18,4) NOT NULL DEFAULT 0,
  TOD_UnitName varchar(100),
  PRIMARY KEY (TOD_OutDetailID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_Out (
  TO_ID int NOT NULL AUTO_INCREMENT,
  TO_ApprovalStatus varchar(100),
  TO_ApprovalTime datetime,
  TO_ApprovalUser varchar(100),
  TO_CashDiscount decimal(18,4) NOT NULL DEFAULT 0,
  TO_CheckTime datetime,
  TO_CheckUser varchar(100),
  TO_CreateUser varchar(100),
  TO_Created datetime,
  TO_CreatedBy varchar(100),
  TO_CustomerID int NOT NULL DEFAULT 0,
  TO_CustomerName varchar(100),
  TO_IsPrint tinyint(1) NOT NULL DEFAULT 0,
  TO_Modified datetime,
  TO_ModifiedBy varchar(100),
  TO_OriginalNumber varchar(100),
  TO_OutNumber varchar(100),
  TO_OutStatus varchar(100),
  TO_OutType varchar(100),
  TO_PaymentWay varchar(100),
  TO_Remarks varchar(500),
  TO_ReturnReasons varchar(500),
  TO_SumMoney decimal(18,4) NOT NULL DEFAULT 0,
  TO_WareHouse varchar(100),
  TO_WareHouseID int NOT NULL DEFAULT 0,
  TO_YuShouKuan decimal(18,4) NOT NULL DEFAULT 0,
  PRIMARY KEY (TO_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_PurchaseDetails (
  TPD_PurchaseDetailID int NOT NULL AUTO_INCREMENT,
  TPD_Created datetime,
  TPD_CreatedBy varchar(100),
  TPD_GoodsID int NOT NULL DEFAULT 0,
  TPD_GoodsPrice decimal(18,4) NOT NULL DEFAULT 0,
  TPD_MeterBy decimal(18,4) NOT NULL DEFAULT 0,
  TPD_Modified datetime,
  TPD_ModifiedBy varchar(100),
  TPD_NumberBy int NOT NULL DEFAULT 0,
  TPD_PurchaseNumber varchar(100),
  TPD_Quantity decimal(18,4) NOT NULL DEFAULT 0,
  TPD_UnitName varchar(100),
  PRIMARY KEY (TPD_PurchaseDetailID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_Purchase (
  TP_ID int NOT NULL AUTO_INCREMENT,
  TP_CheckTime datetime,
  TP_CheckUser varchar(100),
  TP_Created datetime,
  TP_CreatedBy varchar(100),
  TP_IsCheck varchar(100),
  TP_IsPrint tinyint(1) NOT NULL DEFAULT 0,
  TP_Modified datetime,
  TP_ModifiedBy varchar(100),
  TP_OrderNumber varchar(100),
  TP_Progress varchar(100),
  TP_PurchaseNumber varchar(100),
  TP_Remarks varchar(500),
  TP_ShouTime datetime,
  TP_SumMoney decimal(18,4) NOT NULL DEFAULT 0,
  TP_SupplierID int NOT NULL DEFAULT 0,
  TP_SupplierName varchar(100),
  TP_UserID varchar(100),
  TP_WhyStop varchar(500),
  PRIMARY KEY (TP_ID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_ShipNoticeDetails (
  TSND_ShipNoticeDetailID int NOT NULL AUTO_INCREMENT,
  TSND_Created datetime,
  TSND_CreatedBy varchar(100),
  TSND_GoodsID int NOT NULL DEFAULT 0,
  TSND_GoodsPrice decimal(18,4) NOT NULL DEFAULT 0,
  TSND_MeterBy decimal(18,4) NOT NULL DEFAULT 0,
  TSND_Modified datetime,
  TSND_ModifiedBy varchar(100),
  TSND_NumberBy int NOT NULL DEFAULT 0,
  TSND_Quantity decimal(18,4) NOT NULL DEFAULT 0,
  TSND_ShipNumber varchar(100),
  TSND_UnitName varchar(100),
  PRIMARY KEY (TSND_ShipNoticeDetailID)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE T_ShipNotice (
  TSN_ID int NOT NULL AUTO_INCREMENT,
  TSN_Created datetime,
  TSN_CreatedBy varchar(100),
  TSN_CustomerID int NOT NULL DEFAULT 0,
  TSN_CustomerName varchar(100),
  TSN_IsPrint tinyint(1) NOT NULL DEFAULT 0,
  TSN_Modified datetime,
  TSN_ModifiedBy varchar(100),
  TSN_OrderNumber varchar(100),
  TSN_Progress varchar(100),
  TSN_Remarks varchar(500),
  TSN_ShipNumber varchar(100),
  TSN_SumMoney decimal(18,4) NOT NULL DEFAULT 0,
  TSN_WareHouse varchar(100),
  TSN_WareHouseID int NOT NULL DEFAULT 0,
  TSN_WhyStop varchar(500),
  PRIMARY KEY (TSN_ID)
) DEFAULT CHARSET=utf8mb4;
CREATE TABLE S_Human (
  SH_HumanID int NOT NULL AUTO_INCREMENT,
  SH_HumanName varchar(100),
  PRIMARY KEY (SH_HumanID)
) DEFAULT CHARSET=utf8mb4;

-- The users whose records a user may see (S_RecordLooksBus.GetPemissionRange); a user always sees their own.
CREATE TABLE S_RecordLooks (
  SRL_ID int NOT NULL AUTO_INCREMENT,
  SRL_UserID varchar(50) NOT NULL,
  SRL_LookUserID varchar(50) NOT NULL,
  PRIMARY KEY (SRL_ID)
) DEFAULT CHARSET=utf8mb4;

-- What a user who is not a super user may do: a function code such as S004M006F001, or a page's
-- path such as /Module/BeginStocks/Default.aspx.
CREATE TABLE S_UserPermissions (
  SUP_ID int NOT NULL AUTO_INCREMENT,
  SUP_UserID varchar(50) NOT NULL,
  SUP_Permission varchar(200) NOT NULL,
  PRIMARY KEY (SUP_ID)
) DEFAULT CHARSET=utf8mb4;

-- The company's own details, printed at the head of the bills (DataProtectBus.GetCompany).
CREATE TABLE S_Company (
  SC_CompanyID int NOT NULL AUTO_INCREMENT,
  SC_CompanyName varchar(100),
  SC_CompanyAddress varchar(200),
  SC_CompanyTel varchar(100),
  SC_CompanyFax varchar(100),
  PRIMARY KEY (SC_CompanyID)
) DEFAULT CHARSET=utf8mb4;

-- The given SQL fragments call SQL Server's getdate().
CREATE FUNCTION getdate() RETURNS datetime NOT DETERMINISTIC RETURN NOW();

-- The one seeded login: admin / admin (a super user). Passwords are stored as MD5 hex.
INSERT INTO S_Users (SU_UserID, SU_Password, SU_IsSuper, SU_StoresID, SU_RealName) VALUES ('admin', MD5('admin'), 1, 0, '管理员');
