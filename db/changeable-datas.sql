-- Dynamic database (ChangeableDatas): the tables 015 CNativeDynamicProjectLoader reads (users, groups, roles, companies, periods, rights, user reports).
-- Plainest working form for MariaDB: one table for each table the loader reads, with the columns
-- the code reads. Column types follow the casts in 014 as MySql.Data returns them:
-- INT -> int, TINYINT UNSIGNED -> byte, SMALLINT -> short, TINYINT(1) -> bool, TEXT -> string,
-- DATETIME -> DateTime, DOUBLE -> double, LONGBLOB -> byte[]. No NULLs where the code casts directly.
-- Key columns (the loader's filter columns) come first, SeqNo (the loader's sort order) last.
-- Tables that parts save (Users, UserGroups) have the primary key their metadata's key index names:
-- the command builder makes update and delete commands from it.

CREATE TABLE IF NOT EXISTS `CommandRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CommandNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CommandProjectNo` INT NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_CommandRights` (`ProjectNo`, `CommandNo`, `GroupNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `Companies` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `CompanyName` TEXT NOT NULL DEFAULT '',
  `EndDate` DATETIME NOT NULL DEFAULT '2000-01-01 00:00:00',
  `Explanation` TEXT NOT NULL DEFAULT '',
  `PeriodName` TEXT NOT NULL DEFAULT '',
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `StartDate` DATETIME NOT NULL DEFAULT '2000-01-01 00:00:00',
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_Companies` (`ProjectNo`, `CompanyNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `CompanyRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PeriodsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SpecialRights` TEXT NOT NULL DEFAULT '',
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_CompanyRights` (`ProjectNo`, `CompanyNo`, `GroupNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `DataObjectFieldRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `ObjectProjectNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `AccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `FieldNo` INT NOT NULL DEFAULT 0,
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_DataObjectFieldRights` (`ProjectNo`, `CompanyNo`, `GroupNo`, `ObjectNo`, `ObjectProjectNo`, `PeriodNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `DataObjectRelationedReportRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `ObjectProjectNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_DataObjectRelationedReportRights` (`ProjectNo`, `CompanyNo`, `GroupNo`, `ObjectNo`, `ObjectProjectNo`, `PeriodNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `DataObjectRelationedUserReportFieldRelations` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `RelationParameterNo` INT NOT NULL DEFAULT 0,
  `RelationedFieldNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_DataObjectRelationedUserReportFieldRelations` (`ProjectNo`, `ObjectNo`, `ReportNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `DataObjectRelationedUserReportRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `ObjectProjectNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_DataObjectRelationedUserReportRights` (`ProjectNo`, `CompanyNo`, `GroupNo`, `ObjectNo`, `ObjectProjectNo`, `PeriodNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `DataObjectRelationedUserReports` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `Caption` TEXT NOT NULL DEFAULT '',
  `Explanation` TEXT NOT NULL DEFAULT '',
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `RelationReportKind` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `RelationReportNo` INT NOT NULL DEFAULT 0,
  `ReportName` TEXT NOT NULL DEFAULT '',
  `ReportNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_DataObjectRelationedUserReports` (`ProjectNo`, `ObjectNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `DataObjectReportRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `ObjectProjectNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_DataObjectReportRights` (`ProjectNo`, `CompanyNo`, `GroupNo`, `ObjectNo`, `ObjectProjectNo`, `PeriodNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `DataObjectRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `AccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `FieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `Filter` TEXT NOT NULL DEFAULT '',
  `FiltersAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ObjectProjectNo` INT NOT NULL DEFAULT 0,
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedRelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `RelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserRelationedReportDesignsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserRelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserReportDesignsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_DataObjectRights` (`ProjectNo`, `GroupNo`, `ObjectNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `DataObjectUserReportRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `ObjectProjectNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_DataObjectUserReportRights` (`ProjectNo`, `CompanyNo`, `GroupNo`, `ObjectNo`, `ObjectProjectNo`, `PeriodNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `DataObjectUserReports` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `ClientLibraryNo` INT NOT NULL DEFAULT 0,
  `LibraryNo` INT NOT NULL DEFAULT 0,
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `ServerLibraryNo` INT NOT NULL DEFAULT 0,
  `WebLibraryNo` INT NOT NULL DEFAULT 0,
  `Caption` TEXT NOT NULL DEFAULT '',
  `ClassName` TEXT NOT NULL DEFAULT '',
  `ClientClassName` TEXT NOT NULL DEFAULT '',
  `Explanation` TEXT NOT NULL DEFAULT '',
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `Report` LONGBLOB NULL,
  `ReportName` TEXT NOT NULL DEFAULT '',
  `ReportType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `RowAddDateTime` DATETIME NOT NULL DEFAULT '2000-01-01 00:00:00',
  `RowEditDateTime` DATETIME NOT NULL DEFAULT '2000-01-01 00:00:00',
  `ServerClassName` TEXT NOT NULL DEFAULT '',
  `WebClassName` TEXT NOT NULL DEFAULT '',
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_DataObjectUserReports` (`ProjectNo`, `ClientLibraryNo`, `LibraryNo`, `ObjectNo`, `ReportNo`, `ServerLibraryNo`, `WebLibraryNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `ParentUserReportDataObjectFieldRelations` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `DataObjectNo` INT NOT NULL DEFAULT 0,
  `RelationFieldNo` INT NOT NULL DEFAULT 0,
  `RelationedFieldNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_ParentUserReportDataObjectFieldRelations` (`ProjectNo`, `ReportNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `PartCommandRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `PartNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CommandNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_PartCommandRights` (`ProjectNo`, `GroupNo`, `PartNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `PartFieldRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `PartNo` INT NOT NULL DEFAULT 0,
  `AccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `FieldNo` INT NOT NULL DEFAULT 0,
  `PartTableNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_PartFieldRights` (`ProjectNo`, `GroupNo`, `PartNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `PartFormButtonRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `PartNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ButtonNo` INT NOT NULL DEFAULT 0,
  `FormNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_PartFormButtonRights` (`ProjectNo`, `GroupNo`, `PartNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `PartFormRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `PartNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ButtonsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `FormNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_PartFormRights` (`ProjectNo`, `GroupNo`, `PartNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `PartManagerCommandRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ManagerNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CommandNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_PartManagerCommandRights` (`ProjectNo`, `GroupNo`, `ManagerNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `PartManagerRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ManagerNo` INT NOT NULL DEFAULT 0,
  `AccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CommandsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `FieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `Filter` TEXT NOT NULL DEFAULT '',
  `FiltersAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ManagerProjectNo` INT NOT NULL DEFAULT 0,
  `OnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedRelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `RelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserRelationedReportDesignsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserRelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserReportDesignsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_PartManagerRights` (`ProjectNo`, `GroupNo`, `ManagerNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `PartRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `PartNo` INT NOT NULL DEFAULT 0,
  `AccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CommandsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `FieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `Filter` TEXT NOT NULL DEFAULT '',
  `FiltersAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `FormButtonsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `FormsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedRelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedSingleRecordRelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedSingleRecordReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartProjectNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `RelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SingleRecordRelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SingleRecordReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SpecialRights` TEXT NOT NULL DEFAULT '',
  `UserRelationedReportDesignsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserRelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserReportDesignsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserSingleRecordRelationedReportDesignsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserSingleRecordRelationedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserSingleRecordReportDesignsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserSingleRecordReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_PartRights` (`ProjectNo`, `GroupNo`, `PartNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `PartTableRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `PartNo` INT NOT NULL DEFAULT 0,
  `AccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `FieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartTableNo` INT NOT NULL DEFAULT 0,
  `TableNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_PartTableRights` (`ProjectNo`, `GroupNo`, `PartNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `PeriodRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SpecialRights` TEXT NOT NULL DEFAULT '',
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_PeriodRights` (`ProjectNo`, `CompanyNo`, `GroupNo`, `PeriodNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `Periods` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `EndDate` DATETIME NOT NULL DEFAULT '2000-01-01 00:00:00',
  `Explanation` TEXT NOT NULL DEFAULT '',
  `PeriodName` TEXT NOT NULL DEFAULT '',
  `StartDate` DATETIME NOT NULL DEFAULT '2000-01-01 00:00:00',
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_Periods` (`ProjectNo`, `CompanyNo`, `PeriodNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `ReportRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `ReportProjectNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_ReportRights` (`ProjectNo`, `GroupNo`, `ReportNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserGroupGroups` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `Preferred` TINYINT(1) NOT NULL DEFAULT 0,
  `SubGroupNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_UserGroupGroups` (`ProjectNo`, `GroupNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserGroupRoles` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `RoleNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_UserGroupRoles` (`ProjectNo`, `GroupNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserGroupUsers` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `Preferred` TINYINT(1) NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_UserGroupUsers` (`ProjectNo`, `UserNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserGroups` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `CommandsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CompaniesAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `Explanation` TEXT NOT NULL DEFAULT '',
  `GroupName` TEXT NOT NULL DEFAULT '',
  `GroupNo` INT NOT NULL DEFAULT 0,
  `HasAllRoles` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ManagedViewFieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ManagedViewOnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ManagedViewsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyOwnCreatedReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `OnlyTheseRoles` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartCommandsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartFieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartFormButtonsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartFormsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartManagerCommandsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartManagerFieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartManagerOnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartManagersAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartOnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PartsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `PeriodsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ProcedureFieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ProcedureOnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ProceduresAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SpecialRights` TEXT NOT NULL DEFAULT '',
  `TableFieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `TableOnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `TablesAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UnManagedViewFieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UnManagedViewOnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UnManagedViewsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UnitedViewFieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UnitedViewOnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UnitedViewsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserReportDesignsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `UserReportsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ViewFieldsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ViewOnlyOwnCreatedRecordsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ViewsAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ProjectNo`, `GroupNo`),
  KEY `IX_UserGroups` (`ProjectNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserReportDataObjectFields` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `DataObjectNo` INT NOT NULL DEFAULT 0,
  `FieldNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_UserReportDataObjectFields` (`ProjectNo`, `ReportNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserReportDataObjects` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `Caption` TEXT NOT NULL DEFAULT '',
  `DataObjectName` TEXT NOT NULL DEFAULT '',
  `DataObjectNo` INT NOT NULL DEFAULT 0,
  `Explanation` TEXT NOT NULL DEFAULT '',
  `Filter` TEXT NOT NULL DEFAULT '',
  `ObjectNo` INT NOT NULL DEFAULT 0,
  `ObjectProjectNo` INT NOT NULL DEFAULT 0,
  `ObjectType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ParentDataObjectNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_UserReportDataObjects` (`ProjectNo`, `ReportNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserReportGroups` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `Caption` TEXT NOT NULL DEFAULT '',
  `Explanation` TEXT NOT NULL DEFAULT '',
  `GroupName` TEXT NOT NULL DEFAULT '',
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ParentGroupNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_UserReportGroups` (`ProjectNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserReportParameters` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `Active` TINYINT(1) NOT NULL DEFAULT 0,
  `CanBePassive` TINYINT(1) NOT NULL DEFAULT 0,
  `Caption` TEXT NOT NULL DEFAULT '',
  `ConstantNo` INT NOT NULL DEFAULT 0,
  `DataSize` INT NOT NULL DEFAULT 0,
  `DataType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `DefaultValue` TEXT NOT NULL DEFAULT '',
  `DisplayWidth` INT NOT NULL DEFAULT 0,
  `Explanation` TEXT NOT NULL DEFAULT '',
  `ParameterName` TEXT NOT NULL DEFAULT '',
  `ParameterNo` INT NOT NULL DEFAULT 0,
  `Required` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `ValueType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_UserReportParameters` (`ProjectNo`, `ReportNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserReportRights` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CompanyNo` INT NOT NULL DEFAULT 0,
  `PeriodNo` INT NOT NULL DEFAULT 0,
  `ReportProjectNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_UserReportRights` (`ProjectNo`, `GroupNo`, `ReportNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserReports` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `ClientLibraryNo` INT NOT NULL DEFAULT 0,
  `FilterPartNo` INT NOT NULL DEFAULT 0,
  `GroupNo` INT NOT NULL DEFAULT 0,
  `LibraryNo` INT NOT NULL DEFAULT 0,
  `ReportNo` INT NOT NULL DEFAULT 0,
  `ServerLibraryNo` INT NOT NULL DEFAULT 0,
  `WebLibraryNo` INT NOT NULL DEFAULT 0,
  `Accessible` TINYINT(1) NOT NULL DEFAULT 0,
  `Caption` TEXT NOT NULL DEFAULT '',
  `ClassName` TEXT NOT NULL DEFAULT '',
  `ClientClassName` TEXT NOT NULL DEFAULT '',
  `EnforceConstraints` TINYINT(1) NOT NULL DEFAULT 0,
  `Explanation` TEXT NOT NULL DEFAULT '',
  `ModuleNo` INT NOT NULL DEFAULT 0,
  `Report` LONGBLOB NULL,
  `ReportName` TEXT NOT NULL DEFAULT '',
  `ReportType` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `RowAddDateTime` DATETIME NOT NULL DEFAULT '2000-01-01 00:00:00',
  `RowEditDateTime` DATETIME NOT NULL DEFAULT '2000-01-01 00:00:00',
  `ServerClassName` TEXT NOT NULL DEFAULT '',
  `SkipFilterPart` TINYINT(1) NOT NULL DEFAULT 0,
  `WebClassName` TEXT NOT NULL DEFAULT '',
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_UserReports` (`ProjectNo`, `ClientLibraryNo`, `FilterPartNo`, `GroupNo`, `LibraryNo`, `ReportNo`, `ServerLibraryNo`, `WebLibraryNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `UserRoles` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `RoleNo` INT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  KEY `IX_UserRoles` (`ProjectNo`, `UserNo`, `SeqNo`)
);

CREATE TABLE IF NOT EXISTS `Users` (
  `ProjectNo` INT NOT NULL DEFAULT 0,
  `UserNo` INT NOT NULL DEFAULT 0,
  `AccountDisabled` TINYINT(1) NOT NULL DEFAULT 0,
  `AccountExpireDateTime` DATETIME NOT NULL DEFAULT '2000-01-01 00:00:00',
  `AccountNeverExpires` TINYINT(1) NOT NULL DEFAULT 0,
  `AuthorityPriority` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `CanNotChangePassword` TINYINT(1) NOT NULL DEFAULT 0,
  `DefaultCompanyNo` INT NOT NULL DEFAULT 0,
  `DefaultFieldAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `DefaultListAccessLevel` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `DefaultObjectAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `DefaultOnlyOwnCreatedObjectsAccessible` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `DefaultPeriodNo` INT NOT NULL DEFAULT 0,
  `Department` TEXT NOT NULL DEFAULT '',
  `EMail` TEXT NOT NULL DEFAULT '',
  `Explanation` TEXT NOT NULL DEFAULT '',
  `HasAllRoles` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `LastAuthenticationDateTime` DATETIME NULL DEFAULT '2000-01-01 00:00:00',
  `ManagerUserNo` INT NOT NULL DEFAULT 0,
  `MinimumPasswordLength` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `MustChangePasswordAtFirstLogon` TINYINT(1) NOT NULL DEFAULT 0,
  `Name` TEXT NOT NULL DEFAULT '',
  `OnlyTheseRoles` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `Password` TEXT NOT NULL DEFAULT '',
  `PasswordExpireDateTime` DATETIME NOT NULL DEFAULT '2000-01-01 00:00:00',
  `PasswordNeverExpires` TINYINT(1) NOT NULL DEFAULT 0,
  `PasswordStrength` TINYINT UNSIGNED NOT NULL DEFAULT 0,
  `RenewedPasswordValidityDuration` SMALLINT NOT NULL DEFAULT 0,
  `SingleSignOn` TINYINT(1) NOT NULL DEFAULT 0,
  `SpecialRights` TEXT NOT NULL DEFAULT '',
  `Surname` TEXT NOT NULL DEFAULT '',
  `Title` TEXT NOT NULL DEFAULT '',
  `UnrepeatedPasswordCount` SMALLINT NOT NULL DEFAULT 0,
  `UserName` TEXT NOT NULL DEFAULT '',
  `WrongPasswordEntryCount` SMALLINT NOT NULL DEFAULT 0,
  `SeqNo` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ProjectNo`, `UserNo`),
  KEY `IX_Users` (`ProjectNo`, `UserNo`, `SeqNo`)
);
