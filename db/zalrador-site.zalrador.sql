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
-- CPartPage.LayoutGroups) and the empty grid's text, the toolbar items (CModifiableRecordListPage, CRecordListPage, CPartPage.Menus),
-- the confirm dialogs (CPartRecordListPage, CPartPage.PageMethods; CPartPage keeps the looked-up text as its new key: these stay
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

-- The rest of CZalraDorCommon's tables: ticket statuses, priorities and types, the mailboxes the parser polls (EMailQueues),
-- SMTP settings and the parser's lock, a ticket's responses with their message IDs, recipients and attachment files, and the
-- knowledge base, news and downloads; a few rows each.
CREATE TABLE IF NOT EXISTS `TicketStatus` (
  `StatusId` INT NOT NULL AUTO_INCREMENT,
  `StatusTitle` VARCHAR(100) NOT NULL DEFAULT '',
  `StatusType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `DisplayType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ForAllDepartment` TINYINT UNSIGNED NOT NULL DEFAULT 1,
  `DepartmentID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`StatusId`)
);

CREATE TABLE IF NOT EXISTS `TicketPriority` (
  `PriorityId` INT NOT NULL AUTO_INCREMENT,
  `PriorityTitle` VARCHAR(100) NOT NULL DEFAULT '',
  `DisplayOrder` INT NOT NULL DEFAULT 0,
  `DisplayType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  PRIMARY KEY (`PriorityId`)
);

CREATE TABLE IF NOT EXISTS `TicketType` (
  `TypeId` INT NOT NULL AUTO_INCREMENT,
  `TypeTitle` VARCHAR(100) NOT NULL DEFAULT '',
  `DisplayOrder` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`TypeId`)
);

CREATE TABLE IF NOT EXISTS `EMailQueues` (
  `EMailAddressID` INT NOT NULL AUTO_INCREMENT,
  `EMailAddress` VARCHAR(100) NOT NULL DEFAULT '',
  `MailServer` VARCHAR(100) NOT NULL DEFAULT '',
  `PortNumber` INT NOT NULL DEFAULT 0,
  `ProtocolType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserName` VARCHAR(100) NOT NULL DEFAULT '',
  `Password` VARCHAR(100) NOT NULL DEFAULT '',
  `DepartmentID` INT NOT NULL DEFAULT 0,
  `StatusId` INT NOT NULL DEFAULT 0,
  `PriorityId` INT NOT NULL DEFAULT 0,
  `TypeId` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`EMailAddressID`)
);

CREATE TABLE IF NOT EXISTS `SmtpSettings` (
  `SettingId` INT NOT NULL AUTO_INCREMENT,
  `SmtpServer` VARCHAR(100) NOT NULL DEFAULT '',
  `SmtpPort` INT NOT NULL DEFAULT 25,
  `SmtpAuthentication` TINYINT(1) NOT NULL DEFAULT 0,
  `SmtpUserName` VARCHAR(100) NOT NULL DEFAULT '',
  `SmtpPassword` VARCHAR(100) NOT NULL DEFAULT '',
  PRIMARY KEY (`SettingId`)
);

CREATE TABLE IF NOT EXISTS `ParserLock` (
  `LockId` INT NOT NULL AUTO_INCREMENT,
  `IsLocked` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`LockId`)
);

CREATE TABLE IF NOT EXISTS `TicketResponses` (
  `TicketIntId` INT NOT NULL DEFAULT 0,
  `TicketResponseId` INT NOT NULL DEFAULT 0,
  `ProcessID` INT NOT NULL DEFAULT 0,
  `EMail` VARCHAR(100) NOT NULL DEFAULT '',
  `SubjectHashCode` INT NOT NULL DEFAULT 0,
  `ContentHashCode` INT NOT NULL DEFAULT 0,
  `RowAddDateTime` DATETIME NULL,
  PRIMARY KEY (`TicketIntId`, `TicketResponseId`)
);

CREATE TABLE IF NOT EXISTS `TicketMessageIDs` (
  `MessageID` VARCHAR(250) NOT NULL DEFAULT '',
  `ThreadIndexID` VARCHAR(250) NOT NULL DEFAULT '',
  `TicketIntId` INT NOT NULL DEFAULT 0,
  `TicketResponseId` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`MessageID`)
);

CREATE TABLE IF NOT EXISTS `TicketReceipents` (
  `TicketIntId` INT NOT NULL DEFAULT 0,
  `UserId` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`TicketIntId`, `UserId`)
);

CREATE TABLE IF NOT EXISTS `TicketAttachmentFiles` (
  `AttachmentId` INT NOT NULL AUTO_INCREMENT,
  `FileContent` LONGBLOB NULL,
  PRIMARY KEY (`AttachmentId`)
);

CREATE TABLE IF NOT EXISTS `KbArticle` (
  `KbArticleId` INT NOT NULL AUTO_INCREMENT,
  `KbArticleSubject` VARCHAR(250) NOT NULL DEFAULT '',
  `KbCategoryId` INT NOT NULL DEFAULT 0,
  `KbCategoryTitle` VARCHAR(100) NOT NULL DEFAULT '',
  `Content` LONGTEXT NULL,
  `KbArticleStatus` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `RowAddDateTime` DATETIME NULL,
  PRIMARY KEY (`KbArticleId`)
);

CREATE TABLE IF NOT EXISTS `News` (
  `NewsId` INT NOT NULL AUTO_INCREMENT,
  `NewsSubject` VARCHAR(250) NOT NULL DEFAULT '',
  `Content` LONGTEXT NULL,
  `NewsStatus` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ReleaseDate` DATETIME NULL,
  `RowAddDateTime` DATETIME NULL,
  PRIMARY KEY (`NewsId`)
);

CREATE TABLE IF NOT EXISTS `DwnAttachments` (
  `RowID` INT NOT NULL AUTO_INCREMENT,
  `DwnId` INT NOT NULL DEFAULT 0,
  `DwnTitle` VARCHAR(250) NOT NULL DEFAULT '',
  `DwnCategoryId` INT NOT NULL DEFAULT 0,
  `DwnCategoryTitle` VARCHAR(100) NOT NULL DEFAULT '',
  `FileName` VARCHAR(250) NOT NULL DEFAULT '',
  `FileSizeForDisplay` VARCHAR(20) NOT NULL DEFAULT '',
  `FileType` VARCHAR(20) NOT NULL DEFAULT '',
  `DwnStatus` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `RowAddDateTime` DATETIME NULL,
  PRIMARY KEY (`RowID`)
);

-- Statuses (StatusType: 0 open, 1 pending, 3 closed, 4 other; DisplayType 1 public) and priorities; the last of each is
-- private, the last status only for the Sales department.
INSERT INTO `TicketStatus` (`StatusId`, `StatusTitle`, `StatusType`, `DisplayType`, `ForAllDepartment`, `DepartmentID`) VALUES
(1, 'Open', 0, 1, 1, 0),
(2, 'Pending', 1, 1, 1, 0),
(3, 'Closed', 3, 1, 1, 0),
(4, 'Sales review', 4, 0, 0, 2);

INSERT INTO `TicketPriority` (`PriorityId`, `PriorityTitle`, `DisplayOrder`, `DisplayType`) VALUES
(1, 'Low', 1, 1),
(2, 'Normal', 2, 1),
(3, 'Urgent', 3, 0);

INSERT INTO `TicketType` (`TypeId`, `TypeTitle`, `DisplayOrder`) VALUES
(1, 'Question', 1),
(2, 'Problem', 2);

-- ProtocolType: CMailProtocolType (0 Pop3, 3 Imap).
INSERT INTO `EMailQueues` (`EMailAddressID`, `EMailAddress`, `MailServer`, `PortNumber`, `ProtocolType`, `UserName`, `Password`, `DepartmentID`, `StatusId`, `PriorityId`, `TypeId`) VALUES
(1, 'support@localhost', '127.0.0.1', 110, 0, 'support', 'support', 1, 1, 2, 1),
(2, 'sales@localhost', '127.0.0.1', 143, 3, 'sales', 'sales', 2, 2, 1, 2);

INSERT INTO `SmtpSettings` (`SettingId`, `SmtpServer`, `SmtpPort`, `SmtpAuthentication`, `SmtpUserName`, `SmtpPassword`) VALUES
(1, '127.0.0.1', 25, 1, 'support', 'support');

INSERT INTO `ParserLock` (`LockId`, `IsLocked`) VALUES
(1, 0);

-- One ticket with two responses from the same address (same subject), their message IDs, a recipient and an attachment.
INSERT INTO `Tickets` (`TicketIntId`, `TicketId`) VALUES
(1, 'ZAL-000001');

INSERT INTO `TicketResponses` (`TicketIntId`, `TicketResponseId`, `ProcessID`, `EMail`, `SubjectHashCode`, `ContentHashCode`, `RowAddDateTime`) VALUES
(1, 1, 1, 'customer@example.com', 1001, 2001, '2026-01-05 10:00:00'),
(1, 2, 2, 'customer@example.com', 1001, 2002, '2026-01-06 10:00:00');

INSERT INTO `TicketMessageIDs` (`MessageID`, `ThreadIndexID`, `TicketIntId`, `TicketResponseId`) VALUES
('<first@example.com>', 'AdQ1', 1, 1),
('<second@example.com>', 'AdQ2', 1, 2);

INSERT INTO `TicketReceipents` (`TicketIntId`, `UserId`) VALUES
(1, 1);

INSERT INTO `TicketAttachmentFiles` (`AttachmentId`, `FileContent`) VALUES
(1, 'attached text');

-- KbArticleStatus, NewsStatus, DwnStatus: 0 publish, 1 draft.
INSERT INTO `KbArticle` (`KbArticleId`, `KbArticleSubject`, `KbCategoryId`, `KbCategoryTitle`, `Content`, `KbArticleStatus`, `RowAddDateTime`) VALUES
(1, 'How do I sign in?', 1, 'Accounts', 'With your e-mail address and password.', 0, '2026-01-01 09:00:00'),
(2, 'Unfinished article', 1, 'Accounts', '', 1, '2026-01-02 09:00:00');

INSERT INTO `News` (`NewsId`, `NewsSubject`, `Content`, `NewsStatus`, `ReleaseDate`, `RowAddDateTime`) VALUES
(1, 'Help desk opened', 'Send your questions to support@localhost.', 0, '2026-01-01', '2026-01-01 09:00:00'),
(2, 'Unfinished news', '', 1, '2026-01-01', '2026-01-01 09:00:00'),
(3, 'Coming later', '', 0, '2099-01-01', '2026-01-01 09:00:00');

INSERT INTO `DwnAttachments` (`RowID`, `DwnId`, `DwnTitle`, `DwnCategoryId`, `DwnCategoryTitle`, `FileName`, `FileSizeForDisplay`, `FileType`, `DwnStatus`, `RowAddDateTime`) VALUES
(1, 1, 'User guide', 1, 'Guides', 'guide.pdf', '12 KB', 'pdf', 0, '2026-01-01 09:00:00'),
(2, 2, 'Unfinished guide', 1, 'Guides', 'draft.pdf', '3 KB', 'pdf', 1, '2026-01-01 09:00:00');
