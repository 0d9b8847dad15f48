-- 资料复制的数据库 (PostgreSQL)
DROP TABLE IF EXISTS Customer, Warehouse, ChannelOptionsSet, ChannelOptions, CustomerBrand, ModuleDuplicationItem, ModuleDuplicationFields;

CREATE TABLE Customer (Customer_ID varchar(20) PRIMARY KEY, Abbrev varchar(50), Contact varchar(50), Phone varchar(30), Address varchar(100));
CREATE TABLE Warehouse (Warehouse_No varchar(20) PRIMARY KEY, Warehouse_Na varchar(50), Address varchar(100), Manager varchar(50), Capacity int);
CREATE TABLE ChannelOptionsSet (Name varchar(50) PRIMARY KEY, Caption varchar(50), OptionType varchar(20));
CREATE TABLE ChannelOptions (Customer_ID varchar(20) PRIMARY KEY, AllowReturn boolean, PriceLevel varchar(10), AutoAudit boolean);
-- 渠道品牌折扣: 每个渠道多行
CREATE TABLE CustomerBrand (Customer_ID varchar(20), Brand varchar(20), Discount numeric(5, 2), PRIMARY KEY (Customer_ID, Brand));

-- 复制项目: 字段项目(IsField)复制所选字段, 其余项目复制整个渠道的行; TableName 和 KeyField 为其表和键
CREATE TABLE ModuleDuplicationItem (MDItemID uuid PRIMARY KEY, ModuleID varchar(20), ItemID varchar(50), ItemName varchar(50), IsField boolean, TableName varchar(50), KeyField varchar(50), SortNo int);
CREATE TABLE ModuleDuplicationFields (MDItemID uuid REFERENCES ModuleDuplicationItem, FieldID varchar(50), FieldName varchar(50), isDefault int, SortNo int);

INSERT INTO ModuleDuplicationItem VALUES
	('00000000-0000-0000-0000-000000000001', 'Customer', 'CustomerInfo', '基本资料', true, 'Customer', 'Customer_ID', 1),
	('00000000-0000-0000-0000-000000000002', 'Customer', 'ChannelOptions', '渠道选项', true, 'ChannelOptions', 'Customer_ID', 2),
	('00000000-0000-0000-0000-000000000003', 'Customer', 'CustomerBrand', '品牌折扣', false, 'CustomerBrand', 'Customer_ID', 3),
	('00000000-0000-0000-0000-000000000011', 'Warehouse', 'WarehouseInfo', '基本资料', true, 'Warehouse', 'Warehouse_No', 1);
INSERT INTO ModuleDuplicationFields VALUES
	('00000000-0000-0000-0000-000000000001', 'Contact', '联系人', 1, 1),
	('00000000-0000-0000-0000-000000000001', 'Phone', '电话', 1, 2),
	('00000000-0000-0000-0000-000000000001', 'Address', '地址', 1, 3),
	('00000000-0000-0000-0000-000000000011', 'Address', '地址', 1, 1),
	('00000000-0000-0000-0000-000000000011', 'Manager', '负责人', 1, 2),
	('00000000-0000-0000-0000-000000000011', 'Capacity', '容量', 1, 3);

INSERT INTO ChannelOptionsSet VALUES
	('AllowReturn', '允许退货', 'Customer'),
	('PriceLevel', '价格等级', 'Customer'),
	('AutoAudit', '自动审核', 'Customer'),
	('AllowPresale', '允许预售', 'Supplier');

INSERT INTO Customer VALUES
	('C001', '华东总店', '张三', '021-1111', '上海'),
	('C002', '华南分店', '李四', '020-2222', '广州'),
	('C003', '华北分店', '王五', '010-3333', '北京'),
	('C004', '西南分店', '赵六', '028-4444', '成都');
INSERT INTO ChannelOptions VALUES
	('C001', true, 'A', true),
	('C002', false, 'B', false);
INSERT INTO CustomerBrand VALUES
	('C001', 'B01', 0.80), ('C001', 'B02', 0.90),
	('C002', 'B03', 0.70);
INSERT INTO Warehouse VALUES
	('W01', '上海仓', '上海', '钱一', 1000),
	('W02', '广州仓', '广州', '孙二', 500),
	('W03', '北京仓', '北京', '周三', 800),
	('W04', '成都仓', '成都', '吴四', 300);
