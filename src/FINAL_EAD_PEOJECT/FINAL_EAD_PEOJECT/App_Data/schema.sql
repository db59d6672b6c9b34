CREATE TABLE [Admin] (Id INTEGER PRIMARY KEY);
CREATE TABLE [Appionment] (Id INTEGER PRIMARY KEY, Doc_Id int, User_Id int, Date_Time nvarchar, Appionment_status nvarchar);
CREATE TABLE [Doctor_Data] (Doc_Id INTEGER PRIMARY KEY, Doc_name nvarchar, Doc_email nvarchar, Doc_phone nvarchar, Doc_category nvarchar, Doc_no_Of_Appionments int);
CREATE TABLE [Doctor_Register] (Id INTEGER PRIMARY KEY, username nvarchar, passsword nvarchar, Doc_Id int);
CREATE TABLE [login] (id INTEGER PRIMARY KEY, password nvarchar, username nvarchar, Admin_id int);
CREATE TABLE [User_Data] (User_Id INTEGER PRIMARY KEY, User_name nvarchar, User_email nvarchar, User_phone nvarchar, User_disease nvarchar);
CREATE TABLE [User_Register] (Id INTEGER PRIMARY KEY, username nvarchar, password nvarchar, User_Id int);
