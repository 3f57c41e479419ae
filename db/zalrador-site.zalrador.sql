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

-- The list and form pages' texts: the field captions of the grid headers and form items (CProjectGridViewHelper,
-- CPartPage.7) and the empty grid's text, the toolbar items (CModifiableRecordListPage, CRecordListPage, CPartPage.2),
-- the confirm dialogs (CPartRecordListPage, CPartPage.4; CPartPage keeps the looked-up text as its new key: these stay
-- the same text), the image editor's menu and the upload window (CImageEditor, CUploadFilePage).
INSERT INTO `LanguageLabels` (`LanguageId`, `SectionName`, `LabelKey`, `CultureCode`, `LabelText`) VALUES
(1, 'Common', 'DepartmentID', 'en', 'Department ID'),
(1, 'Common', 'DepartmentName', 'en', 'Department Name'),
(1, 'Common', 'DisplayType', 'en', 'Display Type'),
(1, 'Common', 'Photo', 'en', 'Photo'),
(1, 'Common', 'UserNo', 'en', 'User No'),
(1, 'Common', 'UserName', 'en', 'User Name'),
(1, 'Common', 'Password', 'en', 'Password'),
(1, 'Common', 'PasswordConfirmation', 'en', 'Password Confirmation'),
(1, 'Common', 'Name', 'en', 'Name'),
(1, 'Common', 'Surname', 'en', 'Surname'),
(1, 'Common', 'EMail', 'en', 'E-Mail'),
(1, 'Common', 'LastAuthenticationDateTime', 'en', 'Last Sign-In'),
(1, 'Common', 'No data to display', 'en', 'No data to display'),
(1, 'Common', 'New', 'en', 'New'),
(1, 'Common', 'View', 'en', 'View'),
(1, 'Common', 'Edit', 'en', 'Edit'),
(1, 'Common', 'Delete', 'en', 'Delete'),
(1, 'Common', 'Copy', 'en', 'Copy'),
(1, 'Common', 'Refresh', 'en', 'Refresh'),
(1, 'Common', 'Close', 'en', 'Close'),
(1, 'Common', 'Save', 'en', 'Save'),
(1, 'Common', 'Save&Close', 'en', 'Save & Close'),
(1, 'Common', 'Save&New', 'en', 'Save & New'),
(1, 'Common', 'Confirm', 'en', 'Confirm'),
(1, 'Common', 'Are you sure to delete ?', 'en', 'Are you sure to delete ?'),
(1, 'Common', 'Do you want to cancel changes ?', 'en', 'Do you want to cancel changes ?'),
(1, 'Common', 'Upload', 'en', 'Upload'),
(1, 'Common', 'Clear', 'en', 'Clear'),
(1, 'Common', 'Load File', 'en', 'Load File'),
(1, 'Common', 'File Name:', 'en', 'File Name:'),
(1, 'Common', 'Cancel', 'en', 'Cancel'),
(1, 'Common', 'Unlimited', 'en', 'Unlimited');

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
