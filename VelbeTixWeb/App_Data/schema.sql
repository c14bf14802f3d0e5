-- VelbeTix database: tables and the rows a first start needs.
-- Plain T-SQL for SQL Server; batches end with GO. Ids carry no IDENTITY: every insert in the code
-- supplies GetMaxID+1 itself.

CREATE TABLE User_S (
    UserId_S int NOT NULL PRIMARY KEY,
    UserNo_S nvarchar(50),
    UserPwd_S nvarchar(50),
    UserName_S nvarchar(50),
    UserShortName_S nvarchar(10),
    UserType_S nvarchar(50),
    UserGroupId_S int,
    UserAddDate_S datetime
);
GO

CREATE TABLE Group_S (
    GroupId_S int NOT NULL PRIMARY KEY,
    GroupName_S nvarchar(50),
    GroupShortName_S nvarchar(10),
    GroupAddDate_S datetime
);
GO

CREATE TABLE Logs (
    LogId int NOT NULL,
    LogType int,
    LogContent ntext,
    LogUser nvarchar(50),
    LogAddDate datetime
);
GO

CREATE INDEX IX_Logs_LogId ON Logs (LogId);
GO

-- Menu and permission catalogue. PerPage is the file name (with '?' for a page opened with a query
-- string), PerPageSite its folder relative to Index/Index1.aspx; PerPage '' marks a menu group or a
-- button permission. PerIsShow/PerIsLock '1'/'1' = menu entry, '0'/'0' = function of its parent page.
CREATE TABLE PermissionsOfBasic (
    PerId int NOT NULL PRIMARY KEY,
    PerName nvarchar(50),
    PerParentId int,
    PerSort int,
    PerControls nvarchar(200),
    PerIsShow nvarchar(10),
    PerIsLock nvarchar(10),
    PerIsVisible nvarchar(10),
    PerIsEdit nvarchar(10),
    PerPage nvarchar(200),
    PerPageSite nvarchar(200),
    PerTarget nvarchar(10)
);
GO

CREATE TABLE PermissionsOfGroupR2 (
    POfId int NOT NULL PRIMARY KEY,
    POfGroupId int,
    POfBasic ntext
);
GO

CREATE TABLE PermissionsOfUserR2 (
    POfId int NOT NULL PRIMARY KEY,
    POfUserId int,
    POfBasic ntext,
    POfAdmin ntext
);
GO

CREATE TABLE PermissionsOfUserG2 (
    POfId int NOT NULL PRIMARY KEY,
    POfUserId int,
    POfGroup ntext
);
GO

CREATE TABLE PermissionsOfUser (
    POfId int NOT NULL PRIMARY KEY,
    POfUserId int,
    POfPerId int
);
GO

CREATE TABLE Web_File_Recycle (
    FileId int NOT NULL PRIMARY KEY,
    FileName nvarchar(50),
    FileSize int,
    FilePath nvarchar(500),
    FileAddDate datetime
);
GO

CREATE TABLE Ralnevik_billingConfig (
    ID int NOT NULL PRIMARY KEY,
    IsFull bit,
    FullDiscount float,
    IsEditDiscount_Price bit,
    Day_StartTime nvarchar(50),
    Day_QuitTime_1 nvarchar(50),
    Day_QuitTime_2 nvarchar(50),
    Day_AllowMinute int,
    IsDay_Discontent bit,
    BillingOpen int,
    Hour_Minimum int,
    Hour_than_1 int,
    Hour_than_2 int,
    Hour_MaxTofullDay int,
    Hour_TimeTofullDay nvarchar(50),
    IsHourChangeTofullDayDiscount bit,
    IsHourCycle bit
);
GO

CREATE TABLE Ralnevik_RoomType (
    ID int NOT NULL PRIMARY KEY,
    Name nvarchar(50),
    Price float,
    HalfPrice float,
    HourPrice float,
    BadNumber int,
    Sort int
);
GO

-- RoomTypeID holds Ralnevik_RoomType.ID as text (the model and the DAL treat it as a string).
CREATE TABLE Ralnevik_Room (
    ID int NOT NULL PRIMARY KEY,
    Code nvarchar(50),
    RoomTypeID nvarchar(50),
    Building nvarchar(50),
    Floor nvarchar(50),
    Tel nvarchar(50),
    DoorLockCode nvarchar(50),
    Remark nvarchar(50),
    State nvarchar(50),
    Sort int
);
GO

CREATE TABLE Ralnevik_RoomIn (
    ID int NOT NULL PRIMARY KEY,
    PID int,
    AccountNumber nvarchar(50),
    RoomCode nvarchar(50),
    RoomType nvarchar(50),
    RoomPrice float,
    InDay float,
    InTime datetime,
    LeaveTime datetime,
    Deposit float,
    IsHour bit,
    DiscountPercentage float,
    Number float,
    Price float,
    InNumber int,
    PayType nvarchar(50),
    IsDayPrompt bit,
    IsSecret bit,
    IsPrint bit,
    GuestType nvarchar(50),
    GuestName nvarchar(50),
    GuestSex nvarchar(50),
    IDCardType nvarchar(50),
    IDCardNo nvarchar(50),
    Tel nvarchar(50),
    GuestFrom nvarchar(50),
    GuestCompany nvarchar(50),
    Address nvarchar(200),
    Remark nvarchar(200),
    Other nvarchar(200),
    IsCard bit,
    IsFree bit,
    IsBack bit,
    IsRefund bit,
    IsInvoice bit,
    ReceivableAmount float,
    ActualAmount float,
    PayAmount float,
    State nvarchar(50),
    UserName nvarchar(50),
    AddDate datetime
);
GO

CREATE TABLE Ralnevik_RoomConsume (
    ID int NOT NULL PRIMARY KEY,
    RoomInID int,
    Name nvarchar(50),
    Number int,
    Price float,
    Amount float,
    UserName nvarchar(50),
    AddDate datetime
);
GO

CREATE TABLE Ralnevik_GoodsType (
    ID int NOT NULL PRIMARY KEY,
    Name nvarchar(50),
    Sort int,
    AddDate datetime
);
GO

CREATE TABLE Ralnevik_Goods (
    ID int NOT NULL PRIMARY KEY,
    Name nvarchar(50),
    TypeID int,
    CostPrice float,
    SalePrice float,
    Number int,
    PromptNumber int,
    AddDate datetime
);
GO

-- The shift opened by the first check-in (DALRalnevik_ChangeUser.Open) sets only some columns;
-- the amounts it leaves out start at 0.
CREATE TABLE Ralnevik_ChangeUser (
    ID int NOT NULL PRIMARY KEY,
    NowUserName nvarchar(50),
    NowDate datetime,
    NowShouldAmount float DEFAULT 0,
    NowUpAmount float DEFAULT 0,
    NowDownAmount float DEFAULT 0,
    NowOpenNumber int DEFAULT 0,
    NowCloseNumber int DEFAULT 0,
    NowSumDeposit float DEFAULT 0,
    NowBackSumDeposit float DEFAULT 0,
    NowBalanceDeposit float DEFAULT 0,
    NowReserveAmount float DEFAULT 0,
    NowBusinessAmount float DEFAULT 0,
    UserName nvarchar(50),
    Amount float DEFAULT 0,
    NextAmount float DEFAULT 0,
    State nvarchar(50)
);
GO

-- Reservations: the fields of Ralnevik_RoomOrderInfo.
CREATE TABLE Ralnevik_RoomOrder (
    ID int NOT NULL PRIMARY KEY,
    RoomCode nvarchar(50),
    RoomType nvarchar(50),
    Name nvarchar(50),
    Tel nvarchar(50),
    InTime datetime,
    LeaveTime datetime,
    SaveTime datetime,
    State nvarchar(50),
    UserName nvarchar(50),
    AddDate datetime
);
GO

-- First administrator: user admin, password admin (stored as Utils.GetMd5: upper-case hex MD5).
INSERT INTO Group_S (GroupId_S, GroupName_S, GroupShortName_S, GroupAddDate_S) VALUES (1, '管理员', 'GLY', '2024-01-01 00:00:00');
INSERT INTO User_S (UserId_S, UserNo_S, UserPwd_S, UserName_S, UserShortName_S, UserType_S, UserGroupId_S, UserAddDate_S) VALUES (1, 'admin', '21232F297A57A5A743894A0E4A801FC3', '管理员', 'GLY', 'Admin', 1, '2024-01-01 00:00:00');
GO

-- Billing rules, row 1 (the only row the pages read). Times are HH:mm; Hour_TimeTofullDay '00:00' = off.
INSERT INTO Ralnevik_billingConfig (ID, IsFull, FullDiscount, IsEditDiscount_Price, Day_StartTime, Day_QuitTime_1, Day_QuitTime_2, Day_AllowMinute, IsDay_Discontent, BillingOpen, Hour_Minimum, Hour_than_1, Hour_than_2, Hour_MaxTofullDay, Hour_TimeTofullDay, IsHourChangeTofullDayDiscount, IsHourCycle) VALUES (1, 0, 1, 0, '06:00', '12:00', '18:00', 30, 0, 15, 1, 30, 10, 6, '00:00', 0, 0);
GO

-- Menu groups (1-5), menu pages (6-24) and the functions of each list page (25-).
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (1, '前台接待', 0, 1, '', '1', '1', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (2, '客房设置', 0, 2, '', '1', '1', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (3, '商品管理', 0, 3, '', '1', '1', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (4, '统计报表', 0, 4, '', '1', '1', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (5, '系统管理', 0, 5, '', '1', '1', '1', '1', '', '', '0');

INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (6, '房态管理', 1, 6, '', '1', '1', '1', '1', 'Ralnevik_RoomState.aspx', '../Manage/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (7, '预订管理', 1, 7, '', '1', '1', '1', '1', 'Ralnevik_RoomOrder_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (8, '住宿管理', 1, 8, '', '1', '1', '1', '1', 'Ralnevik_RoomIn_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (9, '交接班', 1, 9, '', '1', '1', '1', '1', 'Ralnevik_ChangeUser_JiaoBan.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (10, '交班记录', 1, 10, '', '1', '1', '1', '1', 'Ralnevik_ChangeUser_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (11, '房间类型', 2, 11, '', '1', '1', '1', '1', 'Ralnevik_RoomType_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (12, '房间管理', 2, 12, '', '1', '1', '1', '1', 'Ralnevik_Room_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (13, '计费设置', 2, 13, '', '1', '1', '1', '1', 'Ralnevik_billingConfig_Operate.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (14, '商品类别', 3, 14, '', '1', '1', '1', '1', 'Ralnevik_GoodsType_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (15, '商品列表', 3, 15, '', '1', '1', '1', '1', 'Ralnevik_Goods_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (16, '营业报表', 4, 16, '', '1', '1', '1', '1', 'Ralnevik_Reprot.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (17, '用户管理', 5, 17, '', '1', '1', '1', '1', 'User_S_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (18, '用户组管理', 5, 18, '', '1', '1', '1', '1', 'Group_S_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (19, '用户组权限', 5, 19, '', '1', '1', '1', '1', 'p_group.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (20, '用户权限', 5, 20, '', '1', '1', '1', '1', 'p_personal.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (21, '批量权限', 5, 21, '', '1', '1', '1', '1', 'p_many.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (22, '操作日志', 5, 22, '', '1', '1', '1', '1', 'Logs_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (23, '文件回收站', 5, 23, '', '1', '1', '1', '1', 'Web_File_Recycle_Manage.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (24, '系统初始化', 5, 24, '', '1', '1', '1', '1', 'Ralnevik_SystemInit.aspx', '../Index/', '0');

INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (25, '修改', 7, 25, 'btnUpdate', '0', '0', '1', '1', 'Ralnevik_RoomOrder_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (26, '查看', 7, 26, 'btnView', '0', '0', '1', '1', 'Ralnevik_RoomOrder_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (27, '删除', 7, 27, 'btnDelete', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (28, '设置状态', 7, 28, 'State', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (29, '修改', 8, 29, 'btnUpdate', '0', '0', '1', '1', 'Ralnevik_RoomIn_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (30, '查看', 8, 30, 'btnView', '0', '0', '1', '1', 'Ralnevik_RoomIn_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (31, '删除', 8, 31, 'btnDelete', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (32, '批量设置', 8, 32, 'PayType,GuestSex,IDCardType,State', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (33, '修改', 10, 33, 'btnUpdate', '0', '0', '1', '1', 'Ralnevik_ChangeUser_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (34, '查看', 10, 34, 'btnView', '0', '0', '1', '1', 'Ralnevik_ChangeUser_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (35, '删除', 10, 35, 'btnDelete', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (36, '设置状态', 10, 36, 'State', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (37, '添加', 11, 37, 'btnInsert', '0', '0', '1', '1', 'Ralnevik_RoomType_Operate.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (38, '修改', 11, 38, 'btnUpdate', '0', '0', '1', '1', 'Ralnevik_RoomType_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (39, '查看', 11, 39, 'btnView', '0', '0', '1', '1', 'Ralnevik_RoomType_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (40, '删除', 11, 40, 'btnDelete', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (41, '排序', 11, 41, 'btnUp,btnDown', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (42, '添加', 12, 42, 'btnInsert', '0', '0', '1', '1', 'Ralnevik_Room_Operate.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (43, '修改', 12, 43, 'btnUpdate', '0', '0', '1', '1', 'Ralnevik_Room_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (44, '查看', 12, 44, 'btnView', '0', '0', '1', '1', 'Ralnevik_Room_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (45, '删除', 12, 45, 'btnDelete', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (46, '设置状态', 12, 46, 'State', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (47, '添加', 14, 47, 'btnInsert', '0', '0', '1', '1', 'Ralnevik_GoodsType_Operate.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (48, '修改', 14, 48, 'btnUpdate', '0', '0', '1', '1', 'Ralnevik_GoodsType_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (49, '查看', 14, 49, 'btnView', '0', '0', '1', '1', 'Ralnevik_GoodsType_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (50, '删除', 14, 50, 'btnDelete', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (51, '排序', 14, 51, 'btnUp,btnDown', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (52, '添加', 15, 52, 'btnInsert', '0', '0', '1', '1', 'Ralnevik_Goods_Operate.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (53, '修改', 15, 53, 'btnUpdate', '0', '0', '1', '1', 'Ralnevik_Goods_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (54, '查看', 15, 54, 'btnView', '0', '0', '1', '1', 'Ralnevik_Goods_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (55, '删除', 15, 55, 'btnDelete', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (56, '添加', 17, 56, 'btnInsert', '0', '0', '1', '1', 'User_S_Operate.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (57, '修改', 17, 57, 'btnUpdate', '0', '0', '1', '1', 'User_S_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (58, '查看', 17, 58, 'btnView', '0', '0', '1', '1', 'User_S_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (59, '删除', 17, 59, 'btnDelete', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (60, '设置类型', 17, 60, 'btnUserType_S0,btnUserType_S1', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (61, '添加', 18, 61, 'btnInsert', '0', '0', '1', '1', 'Group_S_Operate.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (62, '修改', 18, 62, 'btnUpdate', '0', '0', '1', '1', 'Group_S_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (63, '查看', 18, 63, 'btnView', '0', '0', '1', '1', 'Group_S_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (64, '删除', 18, 64, 'btnDelete', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (65, '添加', 22, 65, 'btnInsert', '0', '0', '1', '1', 'Logs_Operate.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (66, '修改', 22, 66, 'btnUpdate', '0', '0', '1', '1', 'Logs_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (67, '查看', 22, 67, 'btnView', '0', '0', '1', '1', 'Logs_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (68, '删除', 22, 68, 'btnDelete', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (69, '设置类型', 22, 69, 'LogType', '0', '0', '1', '1', '', '', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (70, '添加', 23, 70, 'btnInsert', '0', '0', '1', '1', 'Web_File_Recycle_Operate.aspx', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (71, '修改', 23, 71, 'btnUpdate', '0', '0', '1', '1', 'Web_File_Recycle_Operate.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (72, '查看', 23, 72, 'btnView', '0', '0', '1', '1', 'Web_File_Recycle_View.aspx?', '../Index/', '0');
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (73, '删除', 23, 73, 'btnDelete', '0', '0', '1', '1', '', '', '0');
-- The shift report (Ralnevik_ChangeUser_Report, read through Safe.InitManage) has no other way in: a menu page.
INSERT INTO PermissionsOfBasic (PerId, PerName, PerParentId, PerSort, PerControls, PerIsShow, PerIsLock, PerIsVisible, PerIsEdit, PerPage, PerPageSite, PerTarget) VALUES (74, '交班报表', 4, 74, '', '1', '1', '1', '1', 'Ralnevik_ChangeUser_Report.aspx', '../Index/', '0');
GO
