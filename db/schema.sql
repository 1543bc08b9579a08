-- The site's database (SQL Server). Column order matters: root/editpage reads New's columns 3, 4, 5 by position.
CREATE TABLE New (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    Title NVARCHAR(200),
    Type NVARCHAR(10),
    Time DATETIME,
    News NTEXT,
    Path NVARCHAR(200),
    Tips NVARCHAR(500)
);
CREATE TABLE New_Images (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    pid INT,
    imgPath NVARCHAR(200)
);
-- fid: the ids of the types that contain this one
CREATE TABLE TB_Type (
    id NVARCHAR(10),
    fid NVARCHAR(100)
);
CREATE TABLE TC_User (
    ID INT IDENTITY(1,1) PRIMARY KEY,
    Name NVARCHAR(50),
    Pass NVARCHAR(50),
    Permission NVARCHAR(20),
    LastTime DATETIME
);
-- 00001 公司新闻, 00002 最新信息, 00003 关于我们
INSERT INTO TB_Type (id, fid) VALUES ('00001', '');
INSERT INTO TB_Type (id, fid) VALUES ('00002', '');
INSERT INTO TB_Type (id, fid) VALUES ('00003', '');
-- the first admin account
INSERT INTO TC_User (Name, Pass, Permission) VALUES ('admin', 'admin', '超级管理员');
