create table JobClgReg (
    ClgID varchar(50) primary key,
    ClgName varchar(200),
    ClgAdd varchar(500),
    Clglocation varchar(100),
    ClgState varchar(100),
    ClgCity varchar(100),
    ClgWeb varchar(200),
    ClgEmail varchar(100),
    ClgPhone varchar(50),
    ClgActiveStatus int
);
create table JobAdmin (
    AdminID varchar(50) primary key,
    AdminPwd varchar(50)
);
