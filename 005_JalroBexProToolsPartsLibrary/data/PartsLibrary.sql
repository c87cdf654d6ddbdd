-- Schema of a parts library file (schema version 1.1): the tables every library holds, system or user.
-- Made into a file by running it, as one text command, on a new empty file through a SqlCeConnection.
-- The parts template (Properties/PartsTemplateFile.plib, the empty user library) is this script alone;
-- the system parts library is this script followed by SystemPartsLibrary.sql.

CREATE TABLE SchemaVersion (Major int NOT NULL, Minor int NOT NULL);
INSERT INTO SchemaVersion (Major, Minor) VALUES (1, 1);

CREATE TABLE ElementTypes (ID tinyint NOT NULL PRIMARY KEY, TypeName nvarchar(50) NOT NULL);
INSERT INTO ElementTypes (ID, TypeName) VALUES (1, 'Controller');
INSERT INTO ElementTypes (ID, TypeName) VALUES (2, 'Inductor');
INSERT INTO ElementTypes (ID, TypeName) VALUES (3, 'EmptyResistor');
INSERT INTO ElementTypes (ID, TypeName) VALUES (4, 'MosFET');
INSERT INTO ElementTypes (ID, TypeName) VALUES (5, 'Diode');
INSERT INTO ElementTypes (ID, TypeName) VALUES (6, 'VirtualResistor');
INSERT INTO ElementTypes (ID, TypeName) VALUES (7, 'VirtualCapacitor');
INSERT INTO ElementTypes (ID, TypeName) VALUES (8, 'Aluminum');
INSERT INTO ElementTypes (ID, TypeName) VALUES (9, 'Ceramic');
INSERT INTO ElementTypes (ID, TypeName) VALUES (10, 'PolymerAluminum');
INSERT INTO ElementTypes (ID, TypeName) VALUES (11, 'InternalMosFET');
INSERT INTO ElementTypes (ID, TypeName) VALUES (12, 'EmptyCapacitor');
INSERT INTO ElementTypes (ID, TypeName) VALUES (13, 'OptionalLine');
INSERT INTO ElementTypes (ID, TypeName) VALUES (14, 'EmptyMosFET');
INSERT INTO ElementTypes (ID, TypeName) VALUES (15, 'EmptyDiode');
INSERT INTO ElementTypes (ID, TypeName) VALUES (16, 'Electrolytic');
INSERT INTO ElementTypes (ID, TypeName) VALUES (17, 'CustomLabel');
INSERT INTO ElementTypes (ID, TypeName) VALUES (18, 'OpenResistor');

CREATE TABLE MountTypes (ID tinyint NOT NULL PRIMARY KEY, Name nvarchar(50) NOT NULL);
INSERT INTO MountTypes (ID, Name) VALUES (0, 'Surface Mount');
INSERT INTO MountTypes (ID, Name) VALUES (1, 'Through Hole');

CREATE TABLE Regions (ID tinyint NOT NULL PRIMARY KEY, Name nvarchar(50) NOT NULL);
INSERT INTO Regions (ID, Name) VALUES (0, 'World Wide');
INSERT INTO Regions (ID, Name) VALUES (1, 'Europe');
INSERT INTO Regions (ID, Name) VALUES (2, 'Asia');
INSERT INTO Regions (ID, Name) VALUES (3, 'Americas');

CREATE TABLE DiodeTypes (ID tinyint NOT NULL PRIMARY KEY, TypeName nvarchar(50) NOT NULL);
INSERT INTO DiodeTypes (ID, TypeName) VALUES (1, 'Fast');
INSERT INTO DiodeTypes (ID, TypeName) VALUES (2, 'Ultra Fast');
INSERT INTO DiodeTypes (ID, TypeName) VALUES (3, 'Schottky');
INSERT INTO DiodeTypes (ID, TypeName) VALUES (4, 'Rectifier');
INSERT INTO DiodeTypes (ID, TypeName) VALUES (5, 'Zener');
INSERT INTO DiodeTypes (ID, TypeName) VALUES (6, 'SBR Diode');

CREATE TABLE CapacitorSubTypes (ID tinyint NOT NULL PRIMARY KEY, SubTypeName nvarchar(50) NOT NULL);
INSERT INTO CapacitorSubTypes (ID, SubTypeName) VALUES (1, 'Electrolytic');
INSERT INTO CapacitorSubTypes (ID, SubTypeName) VALUES (2, 'Organic');
INSERT INTO CapacitorSubTypes (ID, SubTypeName) VALUES (3, 'OSCON');
INSERT INTO CapacitorSubTypes (ID, SubTypeName) VALUES (4, 'POSCAP');
INSERT INTO CapacitorSubTypes (ID, SubTypeName) VALUES (5, 'Tantalum');
INSERT INTO CapacitorSubTypes (ID, SubTypeName) VALUES (6, 'NA');
INSERT INTO CapacitorSubTypes (ID, SubTypeName) VALUES (7, 'Ceramic');

-- ID is the identity column (SQL Server Compact: int IDENTITY; here the file's row id).
CREATE TABLE Manufacturers (ID integer NOT NULL PRIMARY KEY, Name nvarchar(100) NOT NULL, Email nvarchar(100), WebPage nvarchar(200), Phone nvarchar(50));

CREATE TABLE Packages (ID integer NOT NULL PRIMARY KEY, Name nvarchar(50) NOT NULL, MountTypeID tinyint NOT NULL, RegionID tinyint NOT NULL,
  Area decimal(18,6), Height decimal(18,6), Length decimal(18,6), Width decimal(18,6), TypicalWorstCaseLoss decimal(18,6), PinCount tinyint,
  Cost1K decimal(18,6), Cost1M decimal(18,6), TemperatureAmbMin smallint, TemperatureAmbMax smallint);

-- One row per part (a controller too); the package and manufacturer values are copied into it. Values are in base units
-- (F, H, ohm); package sizes in mm and mm2.
CREATE TABLE Elements (GUID uniqueidentifier NOT NULL PRIMARY KEY, ElementType tinyint NOT NULL,
  ElementManufacturerID int NOT NULL, ElementManufacturerName nvarchar(100) NOT NULL, ElementPartNumber nvarchar(50) NOT NULL,
  ElementSimpleDescription nvarchar(200), ElementValue decimal(28,14),
  ElementPackageID int NOT NULL, ElementPackageName nvarchar(50) NOT NULL, ElementPackageRegionID tinyint NOT NULL, ElementPackageRegionName nvarchar(50) NOT NULL,
  ElementPackageArea decimal(18,6), ElementPackageHeight decimal(18,6), ElementPackageLength decimal(18,6), ElementPackageWidth decimal(18,6),
  ElementPackageTypicalWorstCaseLoss decimal(18,6), ElementPackagePinCount tinyint, ElementPackageTemperatureAmbMin smallint, ElementPackageTemperatureAmbMax smallint,
  ElementPackageCost1K decimal(18,6), ElementPackageCost1M decimal(18,6), ElementPackageMountTypeID tinyint NOT NULL, ElementPackageMountTypeName nvarchar(50) NOT NULL,
  ElementNotRecommendForNewDesign bit NOT NULL DEFAULT 0, NewElementGUID uniqueidentifier);

-- ESL in nH, ESR in ohm, AC current in A (rms), tolerance in %.
CREATE TABLE Capacitors (GUID uniqueidentifier NOT NULL PRIMARY KEY REFERENCES Elements (GUID) ON DELETE CASCADE, CapacitorSubTypeID tinyint NOT NULL, CapacitorVoltageRating decimal(18,6) NOT NULL,
  CapacitorIsStandard bit NOT NULL, CapacitorESL decimal(18,6), CapacitorACCurrentRating decimal(18,6) NOT NULL, CapacitorMinESR decimal(18,6),
  CapacitorMaxESR decimal(18,6) NOT NULL, CapacitorTolerance tinyint NOT NULL, CapacitorTanP decimal(18,6));

-- DCR in ohm, currents in A.
CREATE TABLE Inductors (GUID uniqueidentifier NOT NULL PRIMARY KEY REFERENCES Elements (GUID) ON DELETE CASCADE, InductorDCR decimal(18,6) NOT NULL, InductorSATCurrentRating decimal(18,6),
  InductorRMSCurrentRating decimal(18,6) NOT NULL);

-- Voltages in V, currents in A, leakage in uA, switching time in us, Qrr in nC, junction capacitance in pF, R in C/W, power in W.
CREATE TABLE Diodes (GUID uniqueidentifier NOT NULL PRIMARY KEY REFERENCES Elements (GUID) ON DELETE CASCADE, DiodeTypeID tinyint NOT NULL, DiodeNumChannels tinyint NOT NULL,
  DiodeVoltageForward0 decimal(18,6) NOT NULL, DiodeVoltageForward decimal(18,6) NOT NULL, DiodeCurrentForward decimal(18,6) NOT NULL,
  DiodeLeakageCurrent decimal(18,6) NOT NULL, DiodeBreakdownVoltage decimal(18,6) NOT NULL, DiodeTimeSwitching decimal(18,6),
  DiodeReverseRecoveryCharge decimal(18,6), DiodeRJunctionAmbient decimal(18,6), DiodeRJunctionCase decimal(18,6),
  DiodePowerDissipationMax decimal(18,6), DiodeJunctionCapacitance decimal(18,6));

-- RDS(on) in ohm at 2.5/4.5/10 V gate drive (10 = not specified), charges in nC, Coss in pF, fall and dead time in ps,
-- 125to25Ratio = RDS(on) at 125 C / RDS(on) at 25 C.
CREATE TABLE MosFETs (GUID uniqueidentifier NOT NULL PRIMARY KEY REFERENCES Elements (GUID) ON DELETE CASCADE, MosFETIsNType bit NOT NULL, MosFETNumChannels tinyint NOT NULL,
  MosFETBreakDownVoltage int NOT NULL, MosFETForwardCurrentRating decimal(18,6) NOT NULL, MosFETRDSon2_5 decimal(18,6) NOT NULL,
  MosFETRDson4_5 decimal(18,6) NOT NULL, MosFETRDson10 decimal(18,6) NOT NULL, MosFETRJunctionAmbient decimal(18,6) NOT NULL,
  MosFETRJunctionCase decimal(18,6) NOT NULL, MosFETPowerDissipationMax decimal(18,6) NOT NULL, MosFETGateCharge decimal(18,6) NOT NULL,
  MosFETGateDrainCharge decimal(18,6) NOT NULL, MosFETGateSourceCharge decimal(18,6) NOT NULL, MosFETSwitchCharge decimal(18,6) NOT NULL,
  MosFETThresholdVoltage decimal(18,6) NOT NULL, MosFETGateResistance decimal(18,6) NOT NULL, MosFETCapacitanceOutput decimal(18,6) NOT NULL,
  MosFETReverseRecoveryCharge decimal(18,6) NOT NULL, MosFETForwardTransconductance decimal(18,6) NOT NULL, MosFETFallTime int NOT NULL,
  MosFETDeadTime int NOT NULL, MosFET125to25Ratio decimal(18,6) NOT NULL);
