-- Upgrades a 1.0 parts library file to 1.1: parts get the not-recommended flag (0 for the parts already in
-- the file) and the GUID of the part that replaces them. SQL Server Compact runs one statement per batch.
ALTER TABLE Elements ADD ElementNotRecommendForNewDesign bit
GO
UPDATE Elements SET ElementNotRecommendForNewDesign = 0
GO
ALTER TABLE Elements ADD NewElementGUID uniqueidentifier
