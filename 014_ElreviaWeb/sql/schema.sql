-- Schema of the ASP.NET application services database for PostgreSQL, as the emulated procedures of
-- AdoProviderProcedures (Elrevia.Web.Commands.cs) read and write it. Running it recreates the tables
-- empty, with the schema-version rows the providers check.
--   psql -h 127.0.0.1 -U enterprise -d enterprise_web -f 014_ElreviaWeb/sql/schema.sql
-- Notes on the mapping from the SQL Server original:
--  * bit columns are smallint: the code writes literal 0 into them, and ConnectionHolder then finds
--    SupportsBool = False and sends every boolean parameter as 0/1.
--  * PASSWORD and MESSAGE are quoted upper case, because the code writes [PASSWORD] and [MESSAGE],
--    which become "PASSWORD" and "MESSAGE" with PostgreSQL's quote characters.

DROP TABLE IF EXISTS aspnet_WebEvent_Events, aspnet_PersonalizationPerUser, aspnet_PersonalizationAllUsers,
  aspnet_Paths, aspnet_Profile, aspnet_UsersInRoles, aspnet_Roles, aspnet_Membership, aspnet_Users,
  aspnet_SchemaVersions, aspnet_Applications CASCADE;

CREATE TABLE aspnet_Applications (
  ApplicationName        varchar(256) NOT NULL UNIQUE,
  LoweredApplicationName varchar(256) NOT NULL UNIQUE,
  ApplicationId          uuid         NOT NULL PRIMARY KEY,
  Description            varchar(256) NULL
);

CREATE TABLE aspnet_SchemaVersions (
  Feature                 varchar(128) NOT NULL,
  CompatibleSchemaVersion varchar(128) NOT NULL,
  IsCurrentVersion        smallint     NOT NULL,
  PRIMARY KEY (Feature, CompatibleSchemaVersion)
);
INSERT INTO aspnet_SchemaVersions (Feature, CompatibleSchemaVersion, IsCurrentVersion) VALUES
  ('common', '1', 1), ('health monitoring', '1', 1), ('membership', '1', 1),
  ('personalization', '1', 1), ('profile', '1', 1), ('role manager', '1', 1);

CREATE TABLE aspnet_Users (
  ApplicationId    uuid         NOT NULL REFERENCES aspnet_Applications (ApplicationId),
  UserId           uuid         NOT NULL PRIMARY KEY,
  UserName         varchar(256) NOT NULL,
  LoweredUserName  varchar(256) NOT NULL,
  MobileAlias      varchar(16)  NULL,
  IsAnonymous      smallint     NOT NULL DEFAULT 0,
  LastActivityDate timestamp    NOT NULL,
  UNIQUE (ApplicationId, LoweredUserName)
);

CREATE TABLE aspnet_Membership (
  ApplicationId                          uuid         NOT NULL REFERENCES aspnet_Applications (ApplicationId),
  UserId                                 uuid         NOT NULL PRIMARY KEY REFERENCES aspnet_Users (UserId),
  "PASSWORD"                             varchar(128) NOT NULL,
  PasswordFormat                         integer      NOT NULL DEFAULT 0,
  PasswordSalt                           varchar(128) NOT NULL,
  MobilePIN                              varchar(16)  NULL,
  Email                                  varchar(256) NULL,
  LoweredEmail                           varchar(256) NULL,
  PasswordQuestion                       varchar(256) NULL,
  PasswordAnswer                         varchar(128) NULL,
  IsApproved                             smallint     NOT NULL,
  IsLockedOut                            smallint     NOT NULL,
  CreateDate                             timestamp    NOT NULL,
  LastLoginDate                          timestamp    NOT NULL,
  LastPasswordChangedDate                timestamp    NOT NULL,
  LastLockoutDate                        timestamp    NOT NULL,
  FailedPasswordAttemptCount             integer      NOT NULL,
  FailedPasswordAttemptWindowStart       timestamp    NOT NULL,
  FailedPasswordAnswerAttemptCount       integer      NOT NULL,
  FailedPasswordAnswerAttemptWindowStart timestamp    NOT NULL,
  Comment                                text         NULL
);

CREATE TABLE aspnet_Roles (
  ApplicationId   uuid         NOT NULL REFERENCES aspnet_Applications (ApplicationId),
  RoleId          uuid         NOT NULL PRIMARY KEY,
  RoleName        varchar(256) NOT NULL,
  LoweredRoleName varchar(256) NOT NULL,
  Description     varchar(256) NULL,
  UNIQUE (ApplicationId, LoweredRoleName)
);

CREATE TABLE aspnet_UsersInRoles (
  UserId uuid NOT NULL REFERENCES aspnet_Users (UserId),
  RoleId uuid NOT NULL REFERENCES aspnet_Roles (RoleId),
  PRIMARY KEY (UserId, RoleId)
);

CREATE TABLE aspnet_Profile (
  UserId               uuid      NOT NULL PRIMARY KEY REFERENCES aspnet_Users (UserId),
  PropertyNames        text      NOT NULL,
  PropertyValuesString text      NOT NULL,
  PropertyValuesBinary bytea     NOT NULL,
  LastUpdatedDate      timestamp NOT NULL
);

CREATE TABLE aspnet_Paths (
  ApplicationId uuid         NOT NULL REFERENCES aspnet_Applications (ApplicationId),
  PathId        uuid         NOT NULL PRIMARY KEY,
  Path          varchar(256) NOT NULL,
  LoweredPath   varchar(256) NOT NULL,
  UNIQUE (ApplicationId, LoweredPath)
);

CREATE TABLE aspnet_PersonalizationAllUsers (
  PathId          uuid      NOT NULL PRIMARY KEY REFERENCES aspnet_Paths (PathId),
  PageSettings    bytea     NOT NULL,
  LastUpdatedDate timestamp NOT NULL
);

CREATE TABLE aspnet_PersonalizationPerUser (
  Id              uuid      NOT NULL PRIMARY KEY,
  PathId          uuid      NULL REFERENCES aspnet_Paths (PathId),
  UserId          uuid      NULL REFERENCES aspnet_Users (UserId),
  PageSettings    bytea     NOT NULL,
  LastUpdatedDate timestamp NOT NULL,
  UNIQUE (PathId, UserId)
);

CREATE TABLE aspnet_WebEvent_Events (
  EventId                char(32)       NOT NULL PRIMARY KEY,
  EventTimeUtc           timestamp      NOT NULL,
  EventTime              timestamp      NOT NULL,
  EventType              varchar(256)   NOT NULL,
  EventSequence          numeric(19, 0) NOT NULL,
  EventOccurrence        numeric(19, 0) NOT NULL,
  EventCode              integer        NOT NULL,
  EventDetailCode        integer        NOT NULL,
  "MESSAGE"              varchar(1024)  NULL,
  ApplicationPath        varchar(256)   NULL,
  ApplicationVirtualPath varchar(256)   NULL,
  MachineName            varchar(256)   NOT NULL,
  RequestUrl             varchar(1024)  NULL,
  ExceptionType          varchar(256)   NULL,
  Details                text           NULL
);

-- PersonalizationAdministration_FindState selects DATALENGTH(PageSettings), SQL Server's byte length.
CREATE OR REPLACE FUNCTION datalength(bytea) RETURNS integer AS 'SELECT octet_length($1)' LANGUAGE sql IMMUTABLE;
