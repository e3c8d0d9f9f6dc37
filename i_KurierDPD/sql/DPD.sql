-- The courier module's own schema: shipments, parcels, their links, handover confirmations,
-- the carrier's countries, services and currencies, and the credentials of each user.

CREATE TABLE [dbo].[__DPD_Przesylki] (
  [id_przesylki] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [sessionId] bigint NULL,
  [packageId] bigint NOT NULL,
  [DataWysylki] datetime NOT NULL,
  [id_wysylajacego] int NULL,
  [IlePaczek] int NULL,
  [Request] xml NULL,
  [Response] xml NULL,
  [Status] nvarchar(50) NULL,
  [addressSender] xml NULL,
  [addressReceiver] xml NULL,
  [services] xml NULL,
  [PayerFid] int NULL,
  [WartoscDeklarowana] money NULL,
  [CUD] bit NULL,
  [ROD] bit NULL,
  [COD] bit NULL,
  [KwotaPobrania] money NULL,
  [inPers] bit NULL,
  [selfCol] bit NULL,
  [privPers] bit NULL,
  [ref1] varchar(50) NULL,
  [ref2] varchar(50) NULL,
  [ref3] varchar(50) NULL,
  [Typ] varchar(1) NULL
)
GO

CREATE TABLE [dbo].[__DPD_Paczki] (
  [id_paczki] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [parcelId] bigint NOT NULL,
  [packageId] bigint NOT NULL,
  [waybill] nvarchar(50) NULL,
  [Etykieta] image NULL,
  [Wydrukowano] bit NOT NULL DEFAULT 0,
  [DataWydruku] datetime NULL,
  [Potwierdzono] bit NOT NULL DEFAULT 0,
  [DataPotwierdzenia] datetime NULL,
  [id_potwierdzenia] bigint NULL
)
GO

CREATE TABLE [dbo].[__DPD_Przesylki_Powiazania] (
  [id_powiazania] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [packageId] bigint NOT NULL,
  [id_kh] int NOT NULL,
  [id_dokumentu] int NULL
)
GO

CREATE TABLE [dbo].[__DPD_Potwierdzenia] (
  [id_potwierdzenia] bigint NOT NULL PRIMARY KEY,
  [Potwierdzenie] image NULL,
  [DataPotwierdzenia] datetime NULL
)
GO

CREATE TABLE [dbo].[__DPD_Kraje] (
  [id_kraju] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [Kod] varchar(3) NOT NULL,
  [Opis] nvarchar(50) NULL,
  [Nazwa] nvarchar(50) NULL,
  [Aktywny] bit NOT NULL DEFAULT 1
)
GO

CREATE TABLE [dbo].[__DPD_Parametry] (
  [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [Grupa] nvarchar(50) NOT NULL,
  [Value] nvarchar(50) NULL,
  [Description] nvarchar(100) NULL,
  [Active] bit NOT NULL DEFAULT 1,
  [TypValue] nvarchar(10) NULL
)
GO

CREATE TABLE [dbo].[__DPD_Identyfikacja] (
  [id_Identyfikacja] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
  [id_user] int NOT NULL,
  [login] nvarchar(50) NOT NULL,
  [password] nvarchar(50) NOT NULL,
  [masterFID] int NOT NULL
)
GO

-- The shipments sent from @DataOd to @DataDo, both days included, one row per parcel.
CREATE PROCEDURE [dbo].[__DPD_DajPrzesylki] @DataOd datetime, @DataDo datetime
AS
SELECT P.DataWysylki, K.waybill, P.Typ, P.Status, P.ref1, K.Wydrukowano, K.DataWydruku,
  K.Potwierdzono, K.DataPotwierdzenia, P.packageId, K.parcelId, K.id_potwierdzenia
FROM [dbo].[__DPD_Przesylki] AS P
JOIN [dbo].[__DPD_Paczki] AS K ON (K.packageId = P.packageId)
WHERE CAST(P.DataWysylki AS date) BETWEEN CAST(@DataOd AS date) AND CAST(@DataDo AS date)
ORDER BY P.DataWysylki, K.parcelId
GO

-- Stores the handover confirmation document under the carrier's session id.
CREATE PROCEDURE [dbo].[__DPD_ZapiszPotwierdzenie] @id_potwierdzenia bigint, @img image
AS
INSERT INTO [dbo].[__DPD_Potwierdzenia] ([id_potwierdzenia], [Potwierdzenie], [DataPotwierdzenia])
VALUES (@id_potwierdzenia, @img, getdate())
GO
