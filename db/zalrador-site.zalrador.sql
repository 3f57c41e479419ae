-- ZalraDor admin site: the ZalraDor project's own tables (project 303) in the ZalraDor database, with
-- the admin role of the two users of db/zalrador-site.changeable-datas.sql and two departments.

CREATE TABLE IF NOT EXISTS `Departments` (
  `DepartmentID` INT NOT NULL AUTO_INCREMENT,
  `DepartmentName` VARCHAR(100) NOT NULL DEFAULT '',
  `DisplayType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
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

CREATE OR REPLACE VIEW `unmanage_LanguageLabels` AS SELECT `LabelNo`, `SectionName`, `LabelKey`, `CultureCode`, `LabelText` FROM `LanguageLabels`;
