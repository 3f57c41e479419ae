-- ZalraDor admin site: the designer project's own tables (project 1) in ChangeableDatas, on top of
-- db/changeable-datas.sql, and the users of the ZalraDor project (303, whose users the adapter signs in):
-- "admin" may open the admin panel, "staff" may not; their group may view, add, edit and delete (1).
-- Passwords are stored as the framework hashes them: Base64(MD5(UTF-8 text)).

ALTER TABLE `Users` ADD COLUMN IF NOT EXISTS `PasswordConfirmation` LONGTEXT NULL,
  ADD COLUMN IF NOT EXISTS `DefaultCompanyName` VARCHAR(50) NULL,
  ADD COLUMN IF NOT EXISTS `DefaultPeriodName` VARCHAR(50) NULL;

CREATE TABLE IF NOT EXISTS `ActiveUsers` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `UserName` VARCHAR(50) NOT NULL DEFAULT '',
  `SessionID` CHAR(36) NOT NULL,
  `VirtualPath` VARCHAR(50) NOT NULL DEFAULT '',
  `ComputerName` VARCHAR(50) NOT NULL DEFAULT '',
  `RemoteIPAddress` VARCHAR(50) NOT NULL DEFAULT '',
  `LoginDateTime` DATETIME NULL,
  `CompanyName` VARCHAR(50) NULL,
  `PeriodName` VARCHAR(50) NULL,
  `SessionEnded` TINYINT(1) NOT NULL DEFAULT 0,
  `LastAccessDateTime` DATETIME NULL,
  `SessionStartDateTime` DATETIME NULL,
  `ComputerUserName` VARCHAR(50) NOT NULL DEFAULT '',
  `LocalIPAddress` VARCHAR(50) NOT NULL DEFAULT '',
  `MACAddress` VARCHAR(50) NOT NULL DEFAULT '',
  `UserAgent` VARCHAR(250) NOT NULL DEFAULT '',
  PRIMARY KEY (`ProjectNo`, `UserNo`, `SessionID`)
);

CREATE TABLE IF NOT EXISTS `ActiveRecords` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `SessionID` VARCHAR(50) NOT NULL DEFAULT '',
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ObjectProjectNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `KeyValue` VARCHAR(50) NOT NULL DEFAULT '',
  `DateTime` DATETIME NULL,
  PRIMARY KEY (`ProjectNo`, `UserNo`, `ObjectType`, `ObjectProjectNo`, `ObjectNo`, `KeyValue`)
);

CREATE TABLE IF NOT EXISTS `RecordOwners` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ObjectProjectNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `KeyValue` VARCHAR(50) NOT NULL DEFAULT '',
  `UserNo` INT NOT NULL DEFAULT 0,
  `DateTime` DATETIME NULL,
  PRIMARY KEY (`ProjectNo`, `ObjectType`, `ObjectProjectNo`, `ObjectNo`, `KeyValue`)
);

CREATE TABLE IF NOT EXISTS `AuditDatas` (
  `AuditNo` INT NOT NULL AUTO_INCREMENT,
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `DateTime` DATETIME NULL,
  `ProcessType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ObjectProjectNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `SubObjectNo` INT NOT NULL DEFAULT 0,
  `KeyValue` VARCHAR(50) NOT NULL DEFAULT '',
  `Filter` LONGTEXT NULL,
  `Parameters` LONGTEXT NULL,
  `Data` LONGTEXT NULL,
  `Explanation` LONGTEXT NULL,
  `SessionID` VARCHAR(50) NOT NULL DEFAULT '',
  `ComputerName` VARCHAR(50) NOT NULL DEFAULT '',
  `ComputerUserName` VARCHAR(50) NOT NULL DEFAULT '',
  `LocalIPAddress` VARCHAR(50) NOT NULL DEFAULT '',
  `RemoteIPAddress` VARCHAR(50) NOT NULL DEFAULT '',
  `MACAddress` VARCHAR(50) NOT NULL DEFAULT '',
  PRIMARY KEY (`AuditNo`)
);

CREATE TABLE IF NOT EXISTS `UserPasswords` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `PasswordNo` INT NOT NULL DEFAULT 0,
  `Password` VARCHAR(50) NOT NULL DEFAULT '',
  `DateTime` DATETIME NULL,
  PRIMARY KEY (`ProjectNo`, `UserNo`, `PasswordNo`)
);

CREATE TABLE IF NOT EXISTS `GridSettings` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `Url` VARCHAR(250) NOT NULL DEFAULT '',
  `Settings` LONGTEXT NULL,
  PRIMARY KEY (`ProjectNo`, `UserNo`, `Url`)
);

CREATE TABLE IF NOT EXISTS `UserProjectLayoutSettings` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `LastUrl` VARCHAR(250) NOT NULL DEFAULT '',
  PRIMARY KEY (`ProjectNo`, `UserNo`)
);

CREATE TABLE IF NOT EXISTS `Languages` (
  `LanguageNo` INT NOT NULL DEFAULT 0,
  `LanguageName` VARCHAR(50) NOT NULL DEFAULT '',
  `CultureCode` VARCHAR(50) NOT NULL DEFAULT '',
  PRIMARY KEY (`LanguageNo`)
);

INSERT INTO `Users` (`ProjectNo`, `UserNo`, `UserName`, `Name`, `Surname`, `EMail`, `Password`, `PasswordConfirmation`, `AccountNeverExpires`, `PasswordNeverExpires`, `UnrepeatedPasswordCount`, `SeqNo`) VALUES
(303, 1, 'admin', 'Admin', 'User', 'admin@example.com', TO_BASE64(UNHEX(MD5('admin'))), TO_BASE64(UNHEX(MD5('admin'))), 1, 1, 1, 1),
(303, 2, 'staff', 'Staff', 'User', 'staff@example.com', TO_BASE64(UNHEX(MD5('staff'))), TO_BASE64(UNHEX(MD5('staff'))), 1, 1, 1, 2);

INSERT INTO `UserGroups` (`ProjectNo`, `GroupNo`, `GroupName`, `HasAllRoles`, `PartsAccessLevel`, `TablesAccessLevel`, `SeqNo`) VALUES
(303, 1, 'Administrators', 1, 1, 1, 1);

INSERT INTO `UserGroupUsers` (`ProjectNo`, `UserNo`, `GroupNo`, `Preferred`, `SeqNo`) VALUES
(303, 1, 1, 1, 1),
(303, 2, 1, 1, 2);

-- The group may not open the help desk's registered users part (AccessLevel 6 = None): the part a signed-in
-- user has no right to, answered by CAuthorizeErrorPage.
INSERT INTO `PartRights` (`ProjectNo`, `GroupNo`, `PartNo`, `PartProjectNo`, `AccessLevel`, `SeqNo`) VALUES
(303, 1, 30, 303, 6, 1);

INSERT INTO `Languages` (`LanguageNo`, `LanguageName`, `CultureCode`) VALUES
(1, 'English', 'en');
