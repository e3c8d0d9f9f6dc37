-- Stands in for SQL Server's copy of the ERP's database: the ERP's own tables, views and
-- procedure that the code reads, in their plainest form, with no rows.
CREATE TABLE ModelDanychContainer.Uzytkownicy (
    Id uniqueidentifier NOT NULL,
    Osoba_Id int NOT NULL,
    Nazwa nvarchar(100) NOT NULL,
    Login nvarchar(100) NOT NULL,
    Haslo nvarchar(100) NULL,
    IsInRecycleBin bit NOT NULL DEFAULT 0
)
GO
CREATE VIEW vUzytkownik AS
SELECT Osoba_Id AS id_usera, Nazwa FROM ModelDanychContainer.Uzytkownicy
GO
CREATE TABLE ModelDanychContainer.Asortymenty (
    Id int NOT NULL PRIMARY KEY,
    Naglowek_Zmieniono datetime NOT NULL
)
GO
CREATE TABLE InsLauncher.InstalledProducts (
    Name nvarchar(50) NOT NULL,
    DeploymentName nvarchar(100) NULL,
    VersionMajor int NOT NULL,
    VersionMinor int NOT NULL,
    VersionBuild int NOT NULL,
    VersionRevision int NOT NULL
)
GO
CREATE TABLE sl_Panstwo (
    pa_Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    pa_Nazwa nvarchar(50) NOT NULL,
    pa_KodPanstwaUE nvarchar(3) NULL
)
GO
CREATE TABLE sl_WalutaTabelaKursow (
    wtk_ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    wtk_IdBanku int NOT NULL,
    wtk_Data datetime NOT NULL
)
GO
CREATE TABLE sl_WalutaKurs (
    wk_IdTabeli int NOT NULL,
    wk_Symbol nvarchar(3) NOT NULL,
    wk_Sredni money NULL,
    wk_Zakup money NULL,
    wk_Sprzedaz money NULL
)
GO
CREATE TABLE sl_FormaPlatnosci (
    fp_Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    fp_Nazwa nvarchar(50) NOT NULL,
    fp_Termin int NOT NULL
)
GO
CREATE TABLE tw__Towar (
    tw_Id int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    tw_Symbol nvarchar(20) NOT NULL
)
GO
-- A user's rights: one row per right granted in a module, for one warehouse or (NULL) for all.
CREATE TABLE Uprawnienia (
    up_IdUzytkownika int NOT NULL,
    up_Uprawnienie nvarchar(100) NOT NULL,
    up_Modul nvarchar(100) NOT NULL,
    up_IdMagazynu int NULL
)
GO
-- Returns a row when the user holds the right in the module (and warehouse, when given).
CREATE PROCEDURE sp_CzyUserMaPrawo
    @IdUzytkownika int,
    @Uprawnienie nvarchar(100),
    @Modul nvarchar(100),
    @IdMagazynu int = NULL
AS
BEGIN
    SET NOCOUNT ON
    SELECT up_Uprawnienie FROM Uprawnienia
    WHERE up_IdUzytkownika = @IdUzytkownika AND up_Uprawnienie = @Uprawnienie AND up_Modul = @Modul
      AND (@IdMagazynu IS NULL OR up_IdMagazynu IS NULL OR up_IdMagazynu = @IdMagazynu)
END
GO
