-- The design database of the desktop edition (read through SwitcherProConnectionStringDbo and
-- Settings.VistaDBConnectionString): designs and their folders, inputs, parts and messages, the
-- schematic of each base part, and the virtual resistors and ceramic capacitors made on demand in
-- standard packages. Values in base units (ohm, F, V, W); package sizes in mm and mm2.
-- Stored procedures are kept in the StoredProcedures table (Name, Body); a procedure hands output
-- values back as the columns of its last row, named as the output parameters without '@'.

CREATE TABLE StoredProcedures (Name varchar(128) NOT NULL PRIMARY KEY, Body text NOT NULL);

-- Parts reference data (IDs as in the parts library)
CREATE TABLE MountTypes (ID tinyint NOT NULL PRIMARY KEY, Name varchar(24) NOT NULL);
INSERT INTO MountTypes (ID, Name) VALUES (0, 'Surface Mount');
INSERT INTO MountTypes (ID, Name) VALUES (1, 'Through Hole');

CREATE TABLE Regions (ID tinyint NOT NULL PRIMARY KEY, Name varchar(24) NOT NULL);
INSERT INTO Regions (ID, Name) VALUES (0, 'World Wide');
INSERT INTO Regions (ID, Name) VALUES (1, 'Europe');
INSERT INTO Regions (ID, Name) VALUES (2, 'Asia');
INSERT INTO Regions (ID, Name) VALUES (3, 'Americas');

CREATE TABLE Manufacturers (ID int NOT NULL PRIMARY KEY, Name varchar(100) NOT NULL);
INSERT INTO Manufacturers (ID, Name) VALUES (38, 'Standard');

CREATE TABLE ElementTypes (ID tinyint NOT NULL PRIMARY KEY, TypeName varchar(25) NOT NULL);
INSERT INTO ElementTypes (ID, TypeName) VALUES (6, 'VirtualResistor');
INSERT INTO ElementTypes (ID, TypeName) VALUES (7, 'VirtualCapacitor');

CREATE TABLE CapacitorSubTypes (ID tinyint NOT NULL PRIMARY KEY, SubTypeName varchar(50) NOT NULL);
INSERT INTO CapacitorSubTypes (ID, SubTypeName) VALUES (6, 'N/A');

CREATE TABLE Packages (ID int NOT NULL PRIMARY KEY, Name varchar(50) NOT NULL, Area decimal(18,6), Height decimal(18,6),
  Length decimal(18,6), Width decimal(18,6), TypicalWorstCaseLoss decimal(18,6), PinCount tinyint, TemperatureAmbMin smallint,
  TemperatureAmbMax smallint, MountTypeID tinyint NOT NULL, RegionID tinyint NOT NULL, Cost1K money, Cost1M money);
INSERT INTO Packages VALUES (1, '0402', 0.5, 0.35, 1.0, 0.5, 0, 2, -55, 125, 0, 0, 0.002, 0.0005);
INSERT INTO Packages VALUES (2, '0603', 1.28, 0.45, 1.6, 0.8, 0, 2, -55, 125, 0, 0, 0.002, 0.0005);
INSERT INTO Packages VALUES (3, '0805', 2.5, 0.6, 2.0, 1.25, 0, 2, -55, 125, 0, 0, 0.003, 0.001);
INSERT INTO Packages VALUES (4, '1206', 5.12, 0.6, 3.2, 1.6, 0, 2, -55, 125, 0, 0, 0.005, 0.002);
INSERT INTO Packages VALUES (5, '1210', 8.0, 1.25, 3.2, 2.5, 0, 2, -55, 125, 0, 0, 0.02, 0.01);
INSERT INTO Packages VALUES (6, '2512', 20.16, 0.6, 6.3, 3.2, 0, 2, -55, 155, 0, 0, 0.02, 0.01);

-- The packages a virtual part may take: resistors by power and resistance, ceramic capacitors by
-- voltage and capacitance (the smallest fitting package is chosen).
CREATE TABLE VirtualPackageLookUp (PackageID int NOT NULL, MaximumWatts decimal(18,6), MaximumVolts decimal(18,6),
  MaximumResistance decimal(18,6), MaximumCapacitance decimal(18,9));
INSERT INTO VirtualPackageLookUp VALUES (1, 0.0625, NULL, 10000000, NULL);
INSERT INTO VirtualPackageLookUp VALUES (2, 0.1, NULL, 10000000, NULL);
INSERT INTO VirtualPackageLookUp VALUES (3, 0.125, NULL, 10000000, NULL);
INSERT INTO VirtualPackageLookUp VALUES (4, 0.25, NULL, 10000000, NULL);
INSERT INTO VirtualPackageLookUp VALUES (6, 1, NULL, 10000000, NULL);
INSERT INTO VirtualPackageLookUp VALUES (1, NULL, 50, NULL, 0.0000001);
INSERT INTO VirtualPackageLookUp VALUES (1, NULL, 6.3, NULL, 0.0000022);
INSERT INTO VirtualPackageLookUp VALUES (2, NULL, 50, NULL, 0.000001);
INSERT INTO VirtualPackageLookUp VALUES (2, NULL, 6.3, NULL, 0.00001);
INSERT INTO VirtualPackageLookUp VALUES (3, NULL, 50, NULL, 0.0000047);
INSERT INTO VirtualPackageLookUp VALUES (3, NULL, 25, NULL, 0.00001);
INSERT INTO VirtualPackageLookUp VALUES (3, NULL, 6.3, NULL, 0.000022);
INSERT INTO VirtualPackageLookUp VALUES (4, NULL, 50, NULL, 0.00001);
INSERT INTO VirtualPackageLookUp VALUES (4, NULL, 16, NULL, 0.000047);
INSERT INTO VirtualPackageLookUp VALUES (5, NULL, 50, NULL, 0.000022);
INSERT INTO VirtualPackageLookUp VALUES (5, NULL, 16, NULL, 0.0001);

-- Virtual parts (manufacturer 38, "Standard"), made by the resistor and capacitor adapters.
CREATE TABLE Elements (GUID guid NOT NULL PRIMARY KEY, ElementManufacturerID int NOT NULL, ElementPartNumber varchar(50) NOT NULL,
  ElementSimpleDescription varchar(100), ElementNotRecommendForNewDesign bit NOT NULL DEFAULT 0, ElementType tinyint NOT NULL,
  ElementValue decimal(18,9), ElementPackageID int NOT NULL);
CREATE TABLE ResistorProperties (GUID guid NOT NULL PRIMARY KEY, Tolerance decimal(18,6));
CREATE TABLE CapacitorProperties (GUID guid NOT NULL PRIMARY KEY, CapacitorSubTypeID tinyint NOT NULL, CapacitorIsStandard bit NOT NULL,
  CapacitorTolerance tinyint, CapacitorVoltageRating decimal(18,6), CapacitorESL decimal(18,12), CapacitorACCurrentRating decimal(18,6),
  CapacitorMinESR decimal(18,6), CapacitorMaxESR decimal(18,6), CapacitorTanP decimal(18,6));

CREATE VIEW View_Elements AS
SELECT E.GUID, E.ElementManufacturerID, E.ElementValue, E.ElementPartNumber, E.ElementSimpleDescription,
  E.ElementNotRecommendForNewDesign, E.ElementType, T.TypeName, E.ElementPackageID, P.Name AS PackageName,
  P.Area AS PackageArea, P.Height AS PackageHeight, P.Length AS PackageLength, P.Width AS PackageWidth, P.PinCount,
  P.TypicalWorstCaseLoss, P.Cost1K, P.Cost1M, P.MountTypeID, M.Name AS MountTypeName, P.RegionID, R.Name AS RegionName,
  F.Name AS ManufacturerName, P.TemperatureAmbMin, P.TemperatureAmbMax
FROM Elements E JOIN ElementTypes T ON T.ID = E.ElementType JOIN Packages P ON P.ID = E.ElementPackageID
  JOIN MountTypes M ON M.ID = P.MountTypeID JOIN Regions R ON R.ID = P.RegionID JOIN Manufacturers F ON F.ID = E.ElementManufacturerID;

CREATE VIEW ResistorView AS
SELECT E.GUID, E.ElementPartNumber, E.ElementValue AS Value,
  (SELECT MAX(V.MaximumWatts) FROM VirtualPackageLookUp V WHERE V.PackageID = E.ElementPackageID) AS WattRating,
  RP.Tolerance, P.Height, P.Area, P.Name AS PackageName, E.ElementSimpleDescription, E.ElementNotRecommendForNewDesign,
  E.ElementType, E.ElementPackageID, P.MountTypeID, P.RegionID, P.Cost1K, P.Cost1M
FROM Elements E JOIN ResistorProperties RP ON RP.GUID = E.GUID JOIN Packages P ON P.ID = E.ElementPackageID;

CREATE VIEW CapacitorView AS
SELECT E.GUID, E.ElementPartNumber, E.ElementSimpleDescription, E.ElementValue, E.ElementType AS TypeID, T.TypeName,
  C.CapacitorSubTypeID AS SubTypeID, S.SubTypeName, C.CapacitorVoltageRating, C.CapacitorIsStandard, C.CapacitorESL,
  C.CapacitorACCurrentRating, C.CapacitorMinESR, C.CapacitorMaxESR, C.CapacitorTolerance, C.CapacitorTanP,
  E.ElementPackageID AS PackageID, P.Name AS PackageName, P.Area AS PackageArea, P.Height AS PackageHeight, P.MountTypeID,
  M.Name AS MountTypeName, P.RegionID, R.Name AS RegionName, E.ElementManufacturerID AS ManufacturerID, F.Name AS ManufacturerName,
  P.Cost1K, P.Cost1M, E.ElementNotRecommendForNewDesign, P.Width AS PackageWidth, P.Length AS PackageLength
FROM Elements E JOIN CapacitorProperties C ON C.GUID = E.GUID JOIN ElementTypes T ON T.ID = E.ElementType
  JOIN CapacitorSubTypes S ON S.ID = C.CapacitorSubTypeID JOIN Packages P ON P.ID = E.ElementPackageID
  JOIN MountTypes M ON M.ID = P.MountTypeID JOIN Regions R ON R.ID = P.RegionID JOIN Manufacturers F ON F.ID = E.ElementManufacturerID;

-- Folders and designs
CREATE TABLE FolderTypes (ID tinyint NOT NULL PRIMARY KEY, Name varchar(50) NOT NULL);
INSERT INTO FolderTypes (ID, Name) VALUES (0, 'My Designs');
INSERT INTO FolderTypes (ID, Name) VALUES (1, 'Normal');
INSERT INTO FolderTypes (ID, Name) VALUES (2, 'My Inbox');
INSERT INTO FolderTypes (ID, Name) VALUES (3, 'EVM Designs');
INSERT INTO FolderTypes (ID, Name) VALUES (4, 'Recycle Bin');
INSERT INTO FolderTypes (ID, Name) VALUES (5, 'Recycled');
INSERT INTO FolderTypes (ID, Name) VALUES (6, 'Deleted');

CREATE TABLE Folders (ID integer PRIMARY KEY AUTOINCREMENT, Name varchar(100) NOT NULL, FolderTypeID tinyint NOT NULL,
  ParentID int, UserID guid NOT NULL);
-- The home folder of the desktop user (the UserID the start program's App.config names).
INSERT INTO Folders (Name, FolderTypeID, ParentID, UserID) VALUES ('My Designs', 0, NULL, '5f0c1a2e-8d4b-4c1e-9a7f-2b6d3e4f5a61');

CREATE TABLE Schematics (ID integer PRIMARY KEY AUTOINCREMENT, BasePartReference varchar(50) NOT NULL UNIQUE,
  DiagramFileName varchar(255) NOT NULL);

CREATE TABLE Designs (ID integer PRIMARY KEY AUTOINCREMENT, Name varchar(100) NOT NULL, CreatedByUserID guid NOT NULL,
  OwnerUserID guid NOT NULL, FolderID int NOT NULL, LastAccesed datetime NOT NULL, IsGlobal bit NOT NULL DEFAULT 0,
  MarkedForDeletion datetime, SchematicID int, DesignStatusID int);

CREATE TABLE DesignInputs (DesignID int NOT NULL, ChannelNo int NOT NULL, NumberOfOutputs tinyint, Vout decimal(18,6),
  VinMin decimal(18,6), VinMax decimal(18,6), TransientStepVoltageMax tinyint, WorstCaseTransientStep tinyint, IoutMax decimal(18,6),
  IoutMin decimal(18,6), IoutCurrentLimit decimal(18,6), VoRipple decimal(18,6), VinRipple decimal(18,6), GainMarginMin tinyint,
  PhaseMarginMin tinyint, DesignPriority tinyint, OutputCapacitorType tinyint, UseSheildedInductorOnly bit, SynchronousSwitchingOnly bit,
  SurfaceMountOnly bit, InternalSoftStart bit, SoftStartTime decimal(18,9), InternalUVLO bit, DCMThreshold decimal(18,6), HeightMax tinyint,
  FrequencySwitching int, ControllerApplicationTypeID tinyint, UVLOVinStartThreshold decimal(18,6), NumberOfPhases tinyint NOT NULL DEFAULT 1,
  PRIMARY KEY (DesignID, ChannelNo));

CREATE TABLE DesignElementXRef (DesignID int NOT NULL, ElementPosition int NOT NULL, ElementGUID guid NOT NULL, Quantity tinyint,
  ElementName varchar(10), IsElementLocked bit, IsVisible bit, SocketTypeID tinyint, IsReadOnly bit, PRIMARY KEY (DesignID, ElementPosition));

-- The catalogue values of each part a design uses, kept with the design.
CREATE TABLE DesignElementInformation (GUID guid NOT NULL PRIMARY KEY, ElementPartNumber varchar(50), ElementSimpleDescription varchar(100),
  ElementNotRecommendForNewDesign bit, ElementType tinyint, ElementValue decimal(18,9), ElementPackageID int, ElementPackageName varchar(50),
  ElementPackageArea decimal(18,6), ElementPackageHeight decimal(18,6), ElementPackageLength decimal(18,6), ElementPackageWidth decimal(18,6),
  ElementPackageTypicalWorstCaseLoss decimal(18,6), ElementPackagePinCount tinyint, ElementPackageTemperatureAmbMin smallint,
  ElementPackageTemperatureAmbMax smallint, ElementPackageMountTypeName varchar(50), ElementPackageMountTypeID tinyint,
  ElementManufacturerID int, ElementManufacturerName varchar(100), ElementPackageRegionID tinyint, ElementPackageRegionName varchar(50),
  ElementPackageCost1K money, ElementPackageCost1M money);

CREATE TABLE DesignMessages (ID integer PRIMARY KEY AUTOINCREMENT, DesignID int NOT NULL, MessageText text NOT NULL, MessageTypeID tinyint NOT NULL);

-- Procedures: virtual elements
INSERT INTO StoredProcedures VALUES ('SelectElement', 'SELECT * FROM View_Elements WHERE GUID = @GUID');
INSERT INTO StoredProcedures VALUES ('SelectElementByPartNumber', 'SELECT * FROM View_Elements WHERE ElementPartNumber = @PartNumber');
INSERT INTO StoredProcedures VALUES ('SelectResistorView', 'SELECT * FROM ResistorView');
INSERT INTO StoredProcedures VALUES ('SelectResistorsByID', 'SELECT * FROM ResistorView WHERE GUID = @ElementGUID');
INSERT INTO StoredProcedures VALUES ('SelectResistorsByValueAndWattageTolerance',
  'SELECT * FROM ResistorView WHERE Value = @Value AND WattRating >= @Watts AND Tolerance = @Tolerance ORDER BY WattRating, Area');
INSERT INTO StoredProcedures VALUES ('SelectCapacitorView', 'SELECT * FROM CapacitorView');
INSERT INTO StoredProcedures VALUES ('SelectCapacitorViewUserFriendly', 'SELECT * FROM CapacitorView');
INSERT INTO StoredProcedures VALUES ('SelectCapacitorsByID', 'SELECT * FROM CapacitorView WHERE GUID = @ElementGUID');
INSERT INTO StoredProcedures VALUES ('SelectCapacitorsByPartNumber', 'SELECT * FROM CapacitorView WHERE ElementPartNumber = @PartNumber');
INSERT INTO StoredProcedures VALUES ('SelectCapacitorOutput',
  'SELECT * FROM CapacitorView WHERE (@MaxValue IS NULL OR ElementValue <= @MaxValue) AND (@MinValue IS NULL OR ElementValue >= @MinValue)
   AND (@TypeID IS NULL OR TypeID = @TypeID) AND (@VoltageRating IS NULL OR CapacitorVoltageRating >= @VoltageRating)
   AND (@ACCurrentRating IS NULL OR CapacitorACCurrentRating >= @ACCurrentRating) AND (@MinESR IS NULL OR CapacitorMaxESR >= @MinESR)
   AND (@MaxESR IS NULL OR CapacitorMinESR <= @MaxESR) AND (@Tolerance IS NULL OR CapacitorTolerance <= @Tolerance)
   AND (@MaxHeight IS NULL OR PackageHeight <= @MaxHeight) AND (@RegionID IS NULL OR RegionID = @RegionID)');
INSERT INTO StoredProcedures VALUES ('SelectCapacitorsVirtualByValueAndVoltageAndTolerance',
  'SELECT * FROM CapacitorView WHERE TypeID = 7 AND ElementValue = @Value AND CapacitorVoltageRating >= @Voltage AND CapacitorTolerance = @Tolerance
   ORDER BY CapacitorVoltageRating, PackageArea');

-- Procedures: folders
INSERT INTO StoredProcedures VALUES ('SelectFolders',
  'SELECT ID, Name, FolderTypeID, ParentID, UserID FROM Folders WHERE UserID = @UserID AND (ParentID = @ParentID OR (@ParentID IS NULL AND ParentID IS NULL)) ORDER BY Name');
INSERT INTO StoredProcedures VALUES ('SelectFoldersByUserID', 'SELECT ID, Name, FolderTypeID, ParentID, UserID FROM Folders WHERE UserID = @UserID ORDER BY Name');
INSERT INTO StoredProcedures VALUES ('SelectFolderByID', 'SELECT ID, Name, FolderTypeID, ParentID, UserID FROM Folders WHERE ID = @ID');
INSERT INTO StoredProcedures VALUES ('InsertFolder',
  'INSERT INTO Folders (Name, FolderTypeID, ParentID, UserID) VALUES (@Name, @FolderTypeID, @ParentID, @UserID)');
INSERT INTO StoredProcedures VALUES ('UpdateFolder',
  'UPDATE Folders SET Name = @Name, FolderTypeID = @FolderTypeID, ParentID = @ParentID, UserID = @UserID WHERE ID = @Original_ID');
INSERT INTO StoredProcedures VALUES ('DeleteFolder', 'DELETE FROM Folders WHERE ID = @Original_ID');

-- Procedures: designs
INSERT INTO StoredProcedures VALUES ('SelectDesigns',
  'SELECT ID, Name, CreatedByUserID, OwnerUserID, FolderID, LastAccesed, IsGlobal, MarkedForDeletion, SchematicID FROM Designs
   WHERE OwnerUserID = @UserID AND FolderID = @FolderID AND MarkedForDeletion IS NULL ORDER BY Name');
INSERT INTO StoredProcedures VALUES ('SelectDesignByID',
  'SELECT ID, Name, CreatedByUserID, OwnerUserID, FolderID, LastAccesed, IsGlobal, MarkedForDeletion, SchematicID FROM Designs WHERE ID = @ID');
INSERT INTO StoredProcedures VALUES ('InsertDesign',
  'INSERT INTO Designs (Name, CreatedByUserID, OwnerUserID, FolderID, LastAccesed, IsGlobal, MarkedForDeletion, SchematicID)
   VALUES (@Name, @CreatedByUserID, @OwnerUserID, @FolderID, @LastAccesed, @IsGlobal, @MarkedForDeletion, @SchematicID)');
INSERT INTO StoredProcedures VALUES ('UpdateDesign',
  'UPDATE Designs SET Name = @Name, CreatedByUserID = @CreatedByUserID, OwnerUserID = @OwnerUserID, FolderID = @FolderID,
   LastAccesed = @LastAccesed, IsGlobal = @IsGlobal, MarkedForDeletion = @MarkedForDeletion, SchematicID = @SchematicID WHERE ID = @Original_ID');
INSERT INTO StoredProcedures VALUES ('DeleteDesign',
  'DELETE FROM DesignInputs WHERE DesignID = @Original_ID; DELETE FROM DesignElementXRef WHERE DesignID = @Original_ID;
   DELETE FROM DesignMessages WHERE DesignID = @Original_ID; DELETE FROM Designs WHERE ID = @Original_ID');
INSERT INTO StoredProcedures VALUES ('InsertDesignReturnID',
  'INSERT INTO Designs (Name, CreatedByUserID, OwnerUserID, FolderID, LastAccesed, IsGlobal, SchematicID, DesignStatusID)
   VALUES (@Name, @UserID, @UserID, @FolderID, datetime(''now'', ''localtime''), 0, @SchematicID, @DesignStatusID);
   SELECT last_insert_rowid() AS DesignID');
INSERT INTO StoredProcedures VALUES ('SelectDesignControllerIDbyDesignID',
  'SELECT ElementGUID AS ControllerID FROM DesignElementXRef WHERE DesignID = @DesignID AND ElementPosition = 0');
INSERT INTO StoredProcedures VALUES ('SelectDesignFolderType',
  'SELECT F.FolderTypeID FROM Designs D JOIN Folders F ON F.ID = D.FolderID WHERE D.ID = @DesignID');
INSERT INTO StoredProcedures VALUES ('UpdateDesignMarkForDeletion',
  'UPDATE Designs SET MarkedForDeletion = datetime(''now'', ''localtime'') WHERE ID = @DesignID');
INSERT INTO StoredProcedures VALUES ('SelectDesignInfo', 'SELECT ID AS DesignID, Name AS DesignName FROM Designs WHERE ID = @DesignID');
INSERT INTO StoredProcedures VALUES ('SelectSchematic', 'SELECT ID, BasePartReference, DiagramFileName FROM Schematics WHERE ID = @SchematicID');
INSERT INTO StoredProcedures VALUES ('SelectSchematicByBasePartReference',
  'SELECT ID, BasePartReference, DiagramFileName FROM Schematics WHERE BasePartReference = @BasePartReference');
INSERT INTO StoredProcedures VALUES ('InsertDesignMessage',
  'INSERT INTO DesignMessages (DesignID, MessageText, MessageTypeID) VALUES (@DesignID, @MessageText, @MessageTypeID)');
INSERT INTO StoredProcedures VALUES ('DeleteDesignMessagesByDesignID', 'DELETE FROM DesignMessages WHERE DesignID = @DesignID');

-- Procedures: design inputs (one row per channel)
INSERT INTO StoredProcedures VALUES ('SelectDesignInput', 'SELECT * FROM DesignInputs WHERE DesignID = @DesignID ORDER BY ChannelNo');
INSERT INTO StoredProcedures VALUES ('InsertDesignInput',
  'INSERT INTO DesignInputs (DesignID, ChannelNo, NumberOfOutputs, Vout, VinMin, VinMax, TransientStepVoltageMax, WorstCaseTransientStep,
   IoutMax, IoutMin, IoutCurrentLimit, VoRipple, VinRipple, GainMarginMin, PhaseMarginMin, DesignPriority, OutputCapacitorType,
   UseSheildedInductorOnly, SynchronousSwitchingOnly, SurfaceMountOnly, InternalSoftStart, SoftStartTime, InternalUVLO, DCMThreshold,
   HeightMax, FrequencySwitching, ControllerApplicationTypeID, NumberOfPhases)
   VALUES (@DesignID, @ChannelNo, @NumberOfOutputs, @Vout, @VinMin, @VinMax, @TransientStepVoltageMax, @WorstCaseTransientStep,
   @IoutMax, @IoutMin, @IoutCurrentLimit, @VoRipple, @VinRipple, @GainMarginMin, @PhaseMarginMin, @DesignPriority, @OutputCapacitorType,
   @UseSheildedInductorOnly, @SynchronousSwitchingOnly, @SurfaceMountOnly, @InternalSoftStart, @SoftStartTime, @InternalUVLO, @DCMThreshold,
   @HeightMax, @FrequencySwitching, @ControllerApplicationTypeID, @NumberOfPhases)');
INSERT INTO StoredProcedures VALUES ('UpdateDesignInput',
  'UPDATE DesignInputs SET NumberOfOutputs = @NumberOfOutputs, Vout = @Vout, VinMin = @VinMin, VinMax = @VinMax,
   TransientStepVoltageMax = @TransientStepVoltageMax, WorstCaseTransientStep = @WorstCaseTransientStep, IoutMax = @IoutMax,
   IoutMin = @IoutMin, IoutCurrentLimit = @IoutCurrentLimit, VoRipple = @VoRipple, VinRipple = @VinRipple, GainMarginMin = @GainMarginMin,
   PhaseMarginMin = @PhaseMarginMin, DesignPriority = @DesignPriority, OutputCapacitorType = @OutputCapacitorType,
   UseSheildedInductorOnly = @UseSheildedInductorOnly, SynchronousSwitchingOnly = @SynchronousSwitchingOnly, SurfaceMountOnly = @SurfaceMountOnly,
   InternalSoftStart = @InternalSoftStart, SoftStartTime = @SoftStartTime, InternalUVLO = @InternalUVLO, DCMThreshold = @DCMThreshold,
   HeightMax = @HeightMax, FrequencySwitching = @FrequencySwitching, ControllerApplicationTypeID = @ControllerApplicationTypeID,
   NumberOfPhases = @NumberOfPhases WHERE DesignID = @Original_DesignID AND ChannelNo = @Original_ChannelNo');
INSERT INTO StoredProcedures VALUES ('DeleteDesignInput', 'DELETE FROM DesignInputs WHERE DesignID = @Original_DesignID');

-- Procedures: design elements (the part at each position of a design, with its catalogue copy)
INSERT INTO StoredProcedures VALUES ('SelectDesignElements',
  'SELECT X.ElementGUID, X.ElementPosition, X.Quantity, X.ElementName, X.IsElementLocked, X.IsVisible, X.SocketTypeID, X.IsReadOnly,
   I.ElementPartNumber, I.ElementType, I.ElementValue FROM DesignElementXRef X JOIN DesignElementInformation I ON I.GUID = X.ElementGUID
   WHERE X.DesignID = @DesignID ORDER BY X.ElementPosition');
INSERT INTO StoredProcedures VALUES ('SelectDesignElementsDualFETs',
  'SELECT X.ElementGUID, X.ElementPosition, X.Quantity, X.ElementName, X.IsElementLocked, X.IsVisible, X.SocketTypeID, X.IsReadOnly,
   I.ElementPartNumber, I.ElementType, I.ElementValue FROM DesignElementXRef X JOIN DesignElementInformation I ON I.GUID = X.ElementGUID
   WHERE X.DesignID = @DesignID AND I.ElementType = 4 ORDER BY X.ElementPosition');
INSERT INTO StoredProcedures VALUES ('SelectDesignElementByPosition',
  'SELECT X.ElementGUID, X.ElementPosition, X.Quantity, X.ElementName, X.IsElementLocked, X.IsVisible, X.SocketTypeID, X.IsReadOnly,
   I.ElementPartNumber, I.ElementType, I.ElementValue FROM DesignElementXRef X JOIN DesignElementInformation I ON I.GUID = X.ElementGUID
   WHERE X.DesignID = @DesignID AND X.ElementPosition = @ElementPosition');
INSERT INTO StoredProcedures VALUES ('SelectDesignElementsBySocketType',
  'SELECT X.ElementGUID, X.ElementPosition, X.Quantity, X.ElementName, X.IsElementLocked, X.IsVisible, X.SocketTypeID, X.IsReadOnly,
   I.ElementPartNumber, I.ElementType, I.ElementValue FROM DesignElementXRef X JOIN DesignElementInformation I ON I.GUID = X.ElementGUID
   WHERE X.DesignID = @DesignID AND X.SocketTypeID = @SocketTypeID ORDER BY X.ElementPosition');
INSERT INTO StoredProcedures VALUES ('InsertDesignElement',
  'INSERT INTO DesignElementXRef (DesignID, ElementPosition, ElementGUID, Quantity, ElementName, IsElementLocked, IsVisible, SocketTypeID, IsReadOnly)
   VALUES (@DesignID, @ElementPosition, @ElementGUID, @Quantity, @ElementName, @IsElementLocked, @IsVisible, @SocketTypeID, @IsReadOnly)');
INSERT INTO StoredProcedures VALUES ('UpdateDesignElement',
  'UPDATE DesignElementXRef SET DesignID = @DesignID, ElementGUID = @ElementGUID, ElementPosition = @ElementPosition, Quantity = @Quantity,
   ElementName = @ElementName, IsElementLocked = @IsElementLocked, IsVisible = @IsVisible, SocketTypeID = @SocketTypeID, IsReadOnly = @IsReadOnly
   WHERE DesignID = @Original_DesignID AND ElementGUID = @Original_ElementGUID AND ElementPosition = @Original_ElementPosition');
INSERT INTO StoredProcedures VALUES ('UpdateDesignElementByDesignID',
  'UPDATE DesignElementXRef SET ElementGUID = @ElementGUID, Quantity = @Quantity, ElementName = @ElementName, IsElementLocked = @IsElementLocked,
   IsVisible = @IsVisible, SocketTypeID = @SocketTypeID, IsReadOnly = @IsReadOnly WHERE DesignID = @DesignID AND ElementPosition = @ElementPosition');
INSERT INTO StoredProcedures VALUES ('DeleteDesignElement',
  'DELETE FROM DesignElementXRef WHERE DesignID = @Original_DesignID AND ElementPosition = @Original_ElementPosition');
INSERT INTO StoredProcedures VALUES ('InsertOrUpdateDesignElementInformation',
  'INSERT OR REPLACE INTO DesignElementInformation VALUES (@GUID, @ElementPartNumber, @ElementSimpleDescription, @ElementNotRecommendForNewDesign,
   @ElementType, @ElementValue, @ElementPackageID, @ElementPackageName, @ElementPackageArea, @ElementPackageHeight, @ElementPackageLength,
   @ElementPackageWidth, @ElementPackageTypicalWorstCaseLoss, @ElementPackagePinCount, @ElementPackageTemperatureAmbMin,
   @ElementPackageTemperatureAmbMax, @ElementPackageMountTypeName, @ElementPackageMountTypeID, @ElementManufacturerID, @ElementManufacturerName,
   @ElementPackageRegionID, @ElementPackageRegionName, @ElementPackageCost1K, @ElementPackageCost1M)');
INSERT INTO StoredProcedures VALUES ('InsertOrUpdateVirtualDeisgnElementInformation',
  'INSERT OR REPLACE INTO DesignElementInformation SELECT GUID, ElementPartNumber, ElementSimpleDescription, ElementNotRecommendForNewDesign,
   ElementType, ElementValue, ElementPackageID, PackageName, PackageArea, PackageHeight, PackageLength, PackageWidth, TypicalWorstCaseLoss,
   PinCount, TemperatureAmbMin, TemperatureAmbMax, MountTypeName, MountTypeID, ElementManufacturerID, ManufacturerName, RegionID, RegionName,
   Cost1K, Cost1M FROM View_Elements WHERE GUID = @GUID');

-- The schematic (diagram file) of each base part the design classes ask for.
INSERT INTO Schematics (BasePartReference, DiagramFileName) VALUES
  ('TPS40007', 'WebControls/SchematicControls/Xaml/TPS40007.xaml'),
  ('TPS40021', 'WebControls/SchematicControls/Xaml/TPS40021.xaml'),
  ('TPS40040', 'WebControls/SchematicControls/Xaml/TPS40040.xaml'),
  ('TPS40041', 'WebControls/SchematicControls/Xaml/TPS40041.xaml'),
  ('TPS40042', 'WebControls/SchematicControls/Xaml/TPS40042.xaml'),
  ('TPS40055', 'WebControls/SchematicControls/Xaml/TPS40055.xaml'),
  ('TPS40077', 'WebControls/SchematicControls/Xaml/TPS40077.xaml'),
  ('TPS40140DualOutput', 'WebControls/SchematicControls/Xaml/TPS40140DualOutput.xaml'),
  ('TPS40140MultiPhase', 'WebControls/SchematicControls/Xaml/TPS40140MultiPhase.xaml'),
  ('TPS40170', 'WebControls/SchematicControls/Xaml/TPS40170.xaml'),
  ('TPS40190', 'WebControls/SchematicControls/Xaml/TPS40190.xaml'),
  ('TPS40192', 'WebControls/SchematicControls/Xaml/TPS40192.xaml'),
  ('TPS40193', 'WebControls/SchematicControls/Xaml/TPS40193.xaml'),
  ('TPS40195', 'WebControls/SchematicControls/Xaml/TPS40195.xaml'),
  ('TPS40200', 'WebControls/SchematicControls/Xaml/TPS40200.xaml'),
  ('TPS40210', 'WebControls/SchematicControls/Xaml/TPS40210.xaml'),
  ('TPS40222', 'WebControls/SchematicControls/Xaml/TPS40222.xaml'),
  ('TPS40303', 'WebControls/SchematicControls/Xaml/TPS40303.xaml'),
  ('TPS40304', 'WebControls/SchematicControls/Xaml/TPS40304.xaml'),
  ('TPS40305', 'WebControls/SchematicControls/Xaml/TPS40305.xaml'),
  ('TPS40400', 'WebControls/SchematicControls/Xaml/TPS40400.xaml'),
  ('TPS51315', 'WebControls/SchematicControls/Xaml/TPS51315.xaml'),
  ('TPS53313', 'WebControls/SchematicControls/Xaml/TPS53313.xaml'),
  ('TPS53355', 'WebControls/SchematicControls/Xaml/TPS53355.xaml'),
  ('TPS5401', 'WebControls/SchematicControls/Xaml/TPS5401.xaml'),
  ('TPS54040', 'WebControls/SchematicControls/Xaml/TPS54040.xaml'),
  ('TPS54062', 'WebControls/SchematicControls/Xaml/TPS54062.xaml'),
  ('TPS54140', 'WebControls/SchematicControls/Xaml/TPS54140.xaml'),
  ('TPS54160', 'WebControls/SchematicControls/Xaml/TPS54160.xaml'),
  ('TPS5420', 'WebControls/SchematicControls/Xaml/TPS5420.xaml'),
  ('TPS54225', 'WebControls/SchematicControls/Xaml/TPS54225.xaml'),
  ('TPS54231', 'WebControls/SchematicControls/Xaml/TPS54231.xaml'),
  ('TPS54232', 'WebControls/SchematicControls/Xaml/TPS54232.xaml'),
  ('TPS54233', 'WebControls/SchematicControls/Xaml/TPS54233.xaml'),
  ('TPS54240', 'WebControls/SchematicControls/Xaml/TPS54240.xaml'),
  ('TPS54260', 'WebControls/SchematicControls/Xaml/TPS54260.xaml'),
  ('TPS54283', 'WebControls/SchematicControls/Xaml/TPS54283.xaml'),
  ('TPS54290', 'WebControls/SchematicControls/Xaml/TPS54290.xaml'),
  ('TPS54291', 'WebControls/SchematicControls/Xaml/TPS54291.xaml'),
  ('TPS54292', 'WebControls/SchematicControls/Xaml/TPS54292.xaml'),
  ('TPS5430', 'WebControls/SchematicControls/Xaml/TPS5430.xaml'),
  ('TPS54311', 'WebControls/SchematicControls/Xaml/TPS54311.xaml'),
  ('TPS54319', 'WebControls/SchematicControls/Xaml/TPS54319.xaml'),
  ('TPS54320', 'WebControls/SchematicControls/Xaml/TPS54320.xaml'),
  ('TPS54331', 'WebControls/SchematicControls/Xaml/TPS54331.xaml'),
  ('TPS54332', 'WebControls/SchematicControls/Xaml/TPS54332.xaml'),
  ('TPS54350', 'WebControls/SchematicControls/Xaml/TPS54350.xaml'),
  ('TPS5435x', 'WebControls/SchematicControls/Xaml/TPS5435x.xaml'),
  ('TPS54362', 'WebControls/SchematicControls/Xaml/TPS54362.xaml'),
  ('TPS54418', 'WebControls/SchematicControls/Xaml/TPS54418.xaml'),
  ('TPS54425', 'WebControls/SchematicControls/Xaml/TPS54425.xaml'),
  ('TPS54426', 'WebControls/SchematicControls/Xaml/TPS54426.xaml'),
  ('TPS54478', 'WebControls/SchematicControls/Xaml/TPS54478.xaml'),
  ('TPS54521', 'WebControls/SchematicControls/Xaml/TPS54521.xaml'),
  ('TPS54527', 'WebControls/SchematicControls/Xaml/TPS54527.xaml'),
  ('TPS54528', 'WebControls/SchematicControls/Xaml/TPS54528.xaml'),
  ('TPS54550', 'WebControls/SchematicControls/Xaml/TPS54550.xaml'),
  ('TPS54611', 'WebControls/SchematicControls/Xaml/TPS54611.xaml'),
  ('TPS54617', 'WebControls/SchematicControls/Xaml/TPS54617.xaml'),
  ('TPS54620', 'WebControls/SchematicControls/Xaml/TPS54620.xaml'),
  ('TPS54917', 'WebControls/SchematicControls/Xaml/TPS54917.xaml'),
  ('TPS54x10-20pin', 'WebControls/SchematicControls/Xaml/TPS54x10-20pin.xaml'),
  ('TPS54x10-28pin', 'WebControls/SchematicControls/Xaml/TPS54x10-28pin.xaml'),
  ('TPS55332', 'WebControls/SchematicControls/Xaml/TPS55332.xaml'),
  ('TPS55383', 'WebControls/SchematicControls/Xaml/TPS55383.xaml'),
  ('TPS55386', 'WebControls/SchematicControls/Xaml/TPS55386.xaml'),
  ('TPS56121', 'WebControls/SchematicControls/Xaml/TPS56121.xaml'),
  ('TPS56221', 'WebControls/SchematicControls/Xaml/TPS56221.xaml'),
  ('TPS61085', 'WebControls/SchematicControls/Xaml/TPS61085.xaml'),
  ('TPS61087', 'WebControls/SchematicControls/Xaml/TPS61087.xaml'),
  ('TPS61170', 'WebControls/SchematicControls/Xaml/TPS61170.xaml'),
  ('TPS61175', 'WebControls/SchematicControls/Xaml/TPS61175.xaml'),
  ('TPS61220', 'WebControls/SchematicControls/Xaml/TPS61220.xaml'),
  ('TPS61221', 'WebControls/SchematicControls/Xaml/TPS61221.xaml'),
  ('TPS61222', 'WebControls/SchematicControls/Xaml/TPS61222.xaml'),
  ('TPS61240', 'WebControls/SchematicControls/Xaml/TPS61240.xaml'),
  ('TPS61260', 'WebControls/SchematicControls/Xaml/TPS61260.xaml'),
  ('TPS61261', 'WebControls/SchematicControls/Xaml/TPS61261.xaml'),
  ('TPS62060', 'WebControls/SchematicControls/Xaml/TPS62060.xaml'),
  ('TPS62065', 'WebControls/SchematicControls/Xaml/TPS62065.xaml'),
  ('TPS62067', 'WebControls/SchematicControls/Xaml/TPS62067.xaml'),
  ('TPS62080', 'WebControls/SchematicControls/Xaml/TPS62080.xaml'),
  ('TPS62081', 'WebControls/SchematicControls/Xaml/TPS62081.xaml'),
  ('TPS62082', 'WebControls/SchematicControls/Xaml/TPS62082.xaml'),
  ('TPS62110', 'WebControls/SchematicControls/Xaml/TPS62110.xaml'),
  ('TPS62120', 'WebControls/SchematicControls/Xaml/TPS62120.xaml'),
  ('TPS62122', 'WebControls/SchematicControls/Xaml/TPS62122.xaml'),
  ('TPS62200', 'WebControls/SchematicControls/Xaml/TPS62200.xaml'),
  ('TPS62230', 'WebControls/SchematicControls/Xaml/TPS62230.xaml'),
  ('TPS62231', 'WebControls/SchematicControls/Xaml/TPS62231.xaml'),
  ('TPS622310', 'WebControls/SchematicControls/Xaml/TPS622310.xaml'),
  ('TPS622311', 'WebControls/SchematicControls/Xaml/TPS622311.xaml'),
  ('TPS622312', 'WebControls/SchematicControls/Xaml/TPS622312.xaml'),
  ('TPS622313', 'WebControls/SchematicControls/Xaml/TPS622313.xaml'),
  ('TPS622314', 'WebControls/SchematicControls/Xaml/TPS622314.xaml'),
  ('TPS62232', 'WebControls/SchematicControls/Xaml/TPS62232.xaml'),
  ('TPS62233', 'WebControls/SchematicControls/Xaml/TPS62233.xaml'),
  ('TPS62234', 'WebControls/SchematicControls/Xaml/TPS62234.xaml'),
  ('TPS62235', 'WebControls/SchematicControls/Xaml/TPS62235.xaml'),
  ('TPS62236', 'WebControls/SchematicControls/Xaml/TPS62236.xaml'),
  ('TPS62237', 'WebControls/SchematicControls/Xaml/TPS62237.xaml'),
  ('TPS62238', 'WebControls/SchematicControls/Xaml/TPS62238.xaml'),
  ('TPS62239', 'WebControls/SchematicControls/Xaml/TPS62239.xaml'),
  ('TPS62240', 'WebControls/SchematicControls/Xaml/TPS62240.xaml'),
  ('TPS62360', 'WebControls/SchematicControls/Xaml/TPS62360.xaml'),
  ('TPS62361', 'WebControls/SchematicControls/Xaml/TPS62361.xaml'),
  ('TPS62362', 'WebControls/SchematicControls/Xaml/TPS62362.xaml'),
  ('TPS62671', 'WebControls/SchematicControls/Xaml/TPS62671.xaml'),
  ('TPS62674', 'WebControls/SchematicControls/Xaml/TPS62674.xaml'),
  ('TPS62730', 'WebControls/SchematicControls/Xaml/TPS62730.xaml'),
  ('TPS63000', 'WebControls/SchematicControls/Xaml/TPS63000.xaml'),
  ('TPS63020', 'WebControls/SchematicControls/Xaml/TPS63020.xaml'),
  ('TPS63030', 'WebControls/SchematicControls/Xaml/TPS63030.xaml'),
  ('TPS63060', 'WebControls/SchematicControls/Xaml/TPS63060.xaml'),
  ('TPS63061', 'WebControls/SchematicControls/Xaml/TPS63061.xaml'),
  ('TPS82671', 'WebControls/SchematicControls/Xaml/TPS82671.xaml'),
  ('TPS82675', 'WebControls/SchematicControls/Xaml/TPS82675.xaml'),
  ('TPS82676', 'WebControls/SchematicControls/Xaml/TPS82676.xaml'),
  ('TPS82677', 'WebControls/SchematicControls/Xaml/TPS82677.xaml'),
  ('TPS82690', 'WebControls/SchematicControls/Xaml/TPS82690.xaml'),
  ('TPS82695', 'WebControls/SchematicControls/Xaml/TPS82695.xaml'),
  ('TPS84410', 'WebControls/SchematicControls/Xaml/TPS84410.xaml'),
  ('TPS84620', 'WebControls/SchematicControls/Xaml/TPS84620.xaml');
