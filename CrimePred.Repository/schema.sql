-- PostgreSQL tables behind Model/CrimePred.ssdl.
CREATE SCHEMA dbo;
CREATE TABLE dbo."LongLat" ("OID" serial PRIMARY KEY, "Longitude" float NOT NULL, "Latitude" float NOT NULL, "Name" text);
CREATE TABLE dbo."TypeCrime" ("OID" serial PRIMARY KEY, "Name" text);
CREATE TABLE dbo."MasterCrime" ("OID" serial PRIMARY KEY, "Month" text, "FallsWithin" text, "Longitude" float, "Latitude" float,
  "Location" text, "LSOA" text, "LSOAName" text, "CrimeType" text, "Outcome" text,
  "fkLongLat" int NOT NULL REFERENCES dbo."LongLat", "fkTypeCrime" int NOT NULL REFERENCES dbo."TypeCrime", "DatePeriod" timestamp);
CREATE TABLE dbo."TotalCrime" ("OID" serial PRIMARY KEY, "TotalCrime" int NOT NULL,
  "fkTypeCrime" int NOT NULL REFERENCES dbo."TypeCrime", "fkLongLat" int NOT NULL REFERENCES dbo."LongLat");
CREATE TABLE dbo."TotalCrimeByMonth" ("OID" serial PRIMARY KEY, "CrimeDate" timestamp NOT NULL, "TotalCrime" int NOT NULL,
  "fkLongLat" int NOT NULL REFERENCES dbo."LongLat", "fkTypeCrime" int NOT NULL REFERENCES dbo."TypeCrime");
