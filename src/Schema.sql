-- DevelopHelper 本地库：程序启动时创建缺少的表和视图
CREATE TABLE IF NOT EXISTS SolutionEntity (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    Nickname TEXT,
    IsIncluded BOOLEAN,
    Guid GUID
);

CREATE TABLE IF NOT EXISTS ProjEntity (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    SlnID INT,
    Name TEXT,
    Nickname TEXT,
    Path TEXT,
    IsIncluded BOOLEAN,
    Guid GUID
);

CREATE TABLE IF NOT EXISTS TemplateEntity (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ProjID INT,
    Name TEXT,
    Nickname TEXT,
    Text TEXT,
    FilePath TEXT,
    IsIncluded BOOLEAN,
    IsCreateOnce BOOLEAN,
    Extension TEXT,
    Guid GUID
);

CREATE TABLE IF NOT EXISTS DataServerEntity (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    SlnID INT,
    Name TEXT,
    UserName TEXT,
    UserPass TEXT,
    ServerName TEXT,
    IsFirstConnection BOOLEAN,
    IsIncluded BOOLEAN,
    Guid GUID
);

CREATE TABLE IF NOT EXISTS DataBaseEntity (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ServerID INT,
    Name TEXT,
    Nickname TEXT,
    IsIncluded BOOLEAN,
    Guid GUID
);

CREATE TABLE IF NOT EXISTS DataTableEntity (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    DBID INT,
    Name TEXT,
    Nickname TEXT,
    IsIncluded BOOLEAN,
    Guid GUID
);

CREATE TABLE IF NOT EXISTS DataFieldEntity (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    DBID INT,
    TBID INT,
    Name TEXT,
    Nickname TEXT,
    IsIncluded BOOLEAN,
    FieldIndex INT,
    FieldType TEXT,
    FieldLen INT,
    FieldRemark TEXT,
    FieldColumnDef TEXT,
    FieldNullable BOOLEAN,
    IsPrimaryKey BOOLEAN,
    Guid GUID
);

CREATE TABLE IF NOT EXISTS DynamicEntity (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Name TEXT,
    Nickname TEXT,
    Description TEXT,
    BeginText TEXT,
    MiddleText TEXT,
    EndText TEXT,
    ParentID INT NOT NULL DEFAULT 0,
    SeqNo INT
);

-- 每个模板连同其项目和解决方案
CREATE VIEW IF NOT EXISTS TemplateDetail AS
SELECT t.ID AS TempID, t.Name AS TempName, t.Nickname AS TempNickname, t.Text, t.FilePath,
       t.IsIncluded, t.IsCreateOnce, t.Extension,
       p.ID AS ProjID, p.Name AS ProjName, p.Nickname AS ProjNickname, p.Path AS ProjPath,
       s.ID AS SlnID, s.Name AS SlnName, s.Nickname AS SlnNickname
FROM TemplateEntity t
JOIN ProjEntity p ON p.ID = t.ProjID
JOIN SolutionEntity s ON s.ID = p.SlnID;
