-- ZalraDor admin site: the ZalraDor project's own tables (project 303) in the ZalraDor database, with
-- the admin role of the two users of db/zalrador-site.changeable-datas.sql and two departments.

CREATE TABLE IF NOT EXISTS `Departments` (
  `DepartmentID` INT NOT NULL AUTO_INCREMENT,
  `DepartmentName` VARCHAR(100) NOT NULL DEFAULT '',
  `DisplayType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `Photo` LONGBLOB NULL,
  PRIMARY KEY (`DepartmentID`)
);

CREATE TABLE IF NOT EXISTS `UsersDepartments` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `DepartmentID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ProjectNo`, `UserNo`, `DepartmentID`)
);

CREATE TABLE IF NOT EXISTS `UsersAdminRole` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `AccessAdminPanel` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (`ProjectNo`, `UserNo`)
);

CREATE TABLE IF NOT EXISTS `LanguageLabels` (
  `LabelNo` INT NOT NULL AUTO_INCREMENT,
  `LanguageId` INT NOT NULL DEFAULT 1,
  `SectionName` VARCHAR(100) NOT NULL DEFAULT '',
  `LabelKey` VARCHAR(250) NOT NULL DEFAULT '',
  `CultureCode` VARCHAR(10) NOT NULL DEFAULT '',
  `LabelText` LONGTEXT NULL,
  PRIMARY KEY (`LabelNo`)
);

INSERT INTO `UsersAdminRole` (`ProjectNo`, `UserNo`, `AccessAdminPanel`) VALUES
(303, 1, 1),
(303, 2, 0);

INSERT INTO `Departments` (`DepartmentID`, `DepartmentName`, `DisplayType`) VALUES
(1, 'Support', 0),
(2, 'Sales', 0);

INSERT INTO `UsersDepartments` (`ProjectNo`, `UserNo`, `DepartmentID`) VALUES
(303, 1, 1),
(303, 2, 2);

CREATE OR REPLACE VIEW `unmanage_LanguageLabels` AS SELECT `LabelNo`, `LanguageId`, `SectionName`, `LabelKey` AS `DefaultCaption`, `LabelText` AS `Caption` FROM `LanguageLabels`;

-- CAuthorizeErrorPage writes the language keys themselves as its copyright and release captions.
INSERT INTO `LanguageLabels` (`LanguageId`, `SectionName`, `LabelKey`, `CultureCode`, `LabelText`) VALUES
(1, 'AuthorizeErrorPage', '<%CopyRight%>', 'en', 'Copyright &copy; Evnono Ltd.'),
(1, 'AuthorizeErrorPage', '<%Release%>', 'en', 'Release');

-- CRecordInfoPage's captions, in the section the site loads its labels from (CZalraDorCommon.MultiLanguageKeyword).
INSERT INTO `LanguageLabels` (`LanguageId`, `SectionName`, `LabelKey`, `CultureCode`, `LabelText`) VALUES
(1, 'Common', 'Record No', 'en', 'Record No'),
(1, 'Common', 'Added', 'en', 'Added'),
(1, 'Common', 'Last Changed', 'en', 'Last Changed'),
(1, 'Common', 'Record not found !', 'en', 'Record not found !'),
-- the master page's texts and the captions of the menu's items (MasterPage.cshtml, CDataPage.MasterPageChangeLabels)
(1, 'Common', 'ZalraDor Admin Panel', 'en', 'ZalraDor Admin Panel'),
(1, 'Common', 'Change Password', 'en', 'Change Password'),
(1, 'Common', 'Log Out', 'en', 'Log Out'),
(1, 'Common', 'Staff', 'en', 'Staff'),
(1, 'Common', 'Departments', 'en', 'Departments'),
(1, 'Common', 'Registered users', 'en', 'Registered users');

-- Help desk tables CZalraDorCommon (024) reads and writes: tickets and their numbers, registered users, settings.
CREATE TABLE IF NOT EXISTS `Tickets` (
  `TicketIntId` INT NOT NULL AUTO_INCREMENT,
  `TicketId` VARCHAR(20) NOT NULL DEFAULT '',
  PRIMARY KEY (`TicketIntId`)
);

CREATE TABLE IF NOT EXISTS `RegisteredUsers` (
  `UserId` INT NOT NULL AUTO_INCREMENT,
  `FullName` VARCHAR(100) NOT NULL DEFAULT '',
  `EMail` VARCHAR(100) NOT NULL DEFAULT '',
  `Password` VARCHAR(50) NOT NULL DEFAULT '',
  `PasswordConfirmation` VARCHAR(50) NOT NULL DEFAULT '',
  `RegisteredUserGroupId` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`UserId`)
);

CREATE TABLE IF NOT EXISTS `TicketSettings` (
  `SettingId` INT NOT NULL AUTO_INCREMENT,
  `OverdueHours` INT NOT NULL DEFAULT 24,
  `TicketIdType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `LeaveACopyOnServer` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `RemoveFromServerAfterXday` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`SettingId`)
);

CREATE TABLE IF NOT EXISTS `CompanySettings` (
  `SettingId` INT NOT NULL AUTO_INCREMENT,
  `CompanyName` VARCHAR(100) NOT NULL DEFAULT '',
  `EMailAddressID` INT NOT NULL DEFAULT 0,
  `DefaultEMailAddress` VARCHAR(100) NOT NULL DEFAULT '',
  `HideZalraDorLogo` TINYINT(1) NOT NULL DEFAULT 0,
  `BannerUrl` VARCHAR(250) NOT NULL DEFAULT '',
  `BannerWebLink` VARCHAR(250) NOT NULL DEFAULT '',
  PRIMARY KEY (`SettingId`)
);

INSERT INTO `TicketSettings` (`SettingId`, `OverdueHours`, `TicketIdType`, `LeaveACopyOnServer`, `RemoveFromServerAfterXday`) VALUES
(1, 48, 1, 1, 7);

INSERT INTO `CompanySettings` (`SettingId`, `CompanyName`, `EMailAddressID`, `DefaultEMailAddress`, `HideZalraDorLogo`, `BannerUrl`, `BannerWebLink`) VALUES
(1, 'ZalraDor', 1, 'support@localhost', 0, '', '');
