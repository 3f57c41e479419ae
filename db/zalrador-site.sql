-- ZalraDor admin site: designer metadata of project 1 (the designer project: users, sessions, audit,
-- layouts; its tables live in ChangeableDatas) and project 303 (ZalraDor; its tables live in ZalraDor).
-- Generated to match db/zalrador-site.changeable-datas.sql and db/zalrador-site.zalrador.sql.
-- DatabaseType 2 = MySql; CDataType: 0 Text, 1 Byte, 2 Short, 3 Int, 4 Long, 6 Double, 11 DateTime, 12 Bool, 13 Memo, 14 Image, 15 Binary, 16 Guid.
-- Tables and fields are stored ones (Visual 0); auto-increment fields are ReadOnly, as the loader requires.

INSERT INTO `Projects` (`ProjectNo`, `ProjectName`, `Caption`, `MasterDatabaseNo`, `ScriptLanguage`, `ActiveUsersEnabled`, `AuditEnabled`, `PartRightsEnabled`, `ObjectAccessible`, `ListAccessLevel`, `FieldAccessLevel`, `Version`, `SeqNo`) VALUES
(1, 'ProjectDesigner', 'Project designer', 1, 1, 1, 0, 0, 1, 3, 3, '1.0.0.0', 1),
(303, 'ZalraDor', 'ZalraDor', 1, 1, 1, 0, 0, 1, 3, 3, '1.4.2.160', 2);

INSERT INTO `ProjectDependencies` (`ProjectNo`, `DependentProjectNo`, `SeqNo`) VALUES
(303, 1, 1);

INSERT INTO `Databases` (`ProjectNo`, `DatabaseNo`, `DatabaseName`, `Caption`, `DatabaseType`, `SeqNo`) VALUES
(1, 1, 'ChangeableDatas', 'Changeable datas', 2, 1),
(303, 1, 'ZalraDor', 'ZalraDor', 2, 1);

INSERT INTO `Libraries` (`ProjectNo`, `LibraryNo`, `LibraryName`, `FileName`, `Caption`, `SeqNo`) VALUES
(1, 1, 'Framework.Project.Designer.Server.Library', 'Framework.Project.Designer.Server.Library.dll', 'Designer server library', 1),
(303, 1, 'ZalraDor.Admin.Web.Library', 'ZalraDor.Admin.Web.Library.dll', 'ZalraDor admin web library', 1);

INSERT INTO `Tables` (`ProjectNo`, `TableNo`, `TableName`, `Caption`, `DatabaseNo`, `KeyFieldNo`, `Visual`, `Accessible`, `SeqNo`) VALUES
(1, 1, 'Users', 'Users', 1, 2, 0, 1, 1),
(1, 2, 'UserGroups', 'UserGroups', 1, 1, 0, 1, 2),
(1, 3, 'ActiveUsers', 'ActiveUsers', 1, 1, 0, 1, 3),
(1, 4, 'ActiveRecords', 'ActiveRecords', 1, 1, 0, 1, 4),
(1, 5, 'RecordOwners', 'RecordOwners', 1, 1, 0, 1, 5),
(1, 6, 'AuditDatas', 'AuditDatas', 1, 1, 0, 1, 6),
(1, 7, 'UserPasswords', 'UserPasswords', 1, 1, 0, 1, 7),
(1, 8, 'GridSettings', 'GridSettings', 1, 1, 0, 1, 8),
(1, 9, 'UserProjectLayoutSettings', 'UserProjectLayoutSettings', 1, 1, 0, 1, 9),
(1, 10, 'Languages', 'Languages', 1, 1, 0, 1, 10),
(303, 1, 'Departments', 'Departments', 1, 1, 0, 1, 1),
(303, 2, 'UsersDepartments', 'UsersDepartments', 1, 1, 0, 1, 2),
(303, 3, 'UsersAdminRole', 'UsersAdminRole', 1, 1, 0, 1, 3),
(303, 4, 'LanguageLabels', 'LanguageLabels', 1, 1, 0, 1, 4);

INSERT INTO `Fields` (`ProjectNo`, `TableNo`, `FieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `Nullable`, `Updatable`, `Copyable`, `AutoIncrement`, `Visible`, `Visual`, `ReadOnly`, `SeqNo`) VALUES
(1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(1, 1, 2, 'UserNo', 'UserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(1, 1, 3, 'AccountDisabled', 'AccountDisabled', 12, 1, 0, 1, 1, 0, 1, 0, 0, 3),
(1, 1, 4, 'AccountExpireDateTime', 'AccountExpireDateTime', 11, 8, 0, 1, 1, 0, 1, 0, 0, 4),
(1, 1, 5, 'AccountNeverExpires', 'AccountNeverExpires', 12, 1, 0, 1, 1, 0, 1, 0, 0, 5),
(1, 1, 6, 'AuthorityPriority', 'AuthorityPriority', 1, 1, 0, 1, 1, 0, 1, 0, 0, 6),
(1, 1, 7, 'CanNotChangePassword', 'CanNotChangePassword', 12, 1, 0, 1, 1, 0, 1, 0, 0, 7),
(1, 1, 8, 'DefaultCompanyNo', 'DefaultCompanyNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 8),
(1, 1, 9, 'DefaultFieldAccessLevel', 'DefaultFieldAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 9),
(1, 1, 10, 'DefaultListAccessLevel', 'DefaultListAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 10),
(1, 1, 11, 'DefaultObjectAccessible', 'DefaultObjectAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 11),
(1, 1, 12, 'DefaultOnlyOwnCreatedObjectsAccessible', 'DefaultOnlyOwnCreatedObjectsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 12),
(1, 1, 13, 'DefaultPeriodNo', 'DefaultPeriodNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 13),
(1, 1, 14, 'Department', 'Department', 13, 0, 0, 1, 1, 0, 1, 0, 0, 14),
(1, 1, 15, 'EMail', 'EMail', 13, 0, 0, 1, 1, 0, 1, 0, 0, 15),
(1, 1, 16, 'Explanation', 'Explanation', 13, 0, 0, 1, 1, 0, 1, 0, 0, 16),
(1, 1, 17, 'HasAllRoles', 'HasAllRoles', 1, 1, 0, 1, 1, 0, 1, 0, 0, 17),
(1, 1, 18, 'LastAuthenticationDateTime', 'LastAuthenticationDateTime', 11, 8, 1, 1, 1, 0, 1, 0, 0, 18),
(1, 1, 19, 'ManagerUserNo', 'ManagerUserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 19),
(1, 1, 20, 'MinimumPasswordLength', 'MinimumPasswordLength', 1, 1, 0, 1, 1, 0, 1, 0, 0, 20),
(1, 1, 21, 'MustChangePasswordAtFirstLogon', 'MustChangePasswordAtFirstLogon', 12, 1, 0, 1, 1, 0, 1, 0, 0, 21),
(1, 1, 22, 'Name', 'Name', 13, 0, 0, 1, 1, 0, 1, 0, 0, 22),
(1, 1, 23, 'OnlyTheseRoles', 'OnlyTheseRoles', 1, 1, 0, 1, 1, 0, 1, 0, 0, 23),
(1, 1, 24, 'Password', 'Password', 13, 0, 0, 1, 1, 0, 1, 0, 0, 24),
(1, 1, 25, 'PasswordExpireDateTime', 'PasswordExpireDateTime', 11, 8, 0, 1, 1, 0, 1, 0, 0, 25),
(1, 1, 26, 'PasswordNeverExpires', 'PasswordNeverExpires', 12, 1, 0, 1, 1, 0, 1, 0, 0, 26),
(1, 1, 27, 'PasswordStrength', 'PasswordStrength', 1, 1, 0, 1, 1, 0, 1, 0, 0, 27),
(1, 1, 28, 'RenewedPasswordValidityDuration', 'RenewedPasswordValidityDuration', 2, 2, 0, 1, 1, 0, 1, 0, 0, 28),
(1, 1, 29, 'SingleSignOn', 'SingleSignOn', 12, 1, 0, 1, 1, 0, 1, 0, 0, 29),
(1, 1, 30, 'SpecialRights', 'SpecialRights', 13, 0, 0, 1, 1, 0, 1, 0, 0, 30),
(1, 1, 31, 'Surname', 'Surname', 13, 0, 0, 1, 1, 0, 1, 0, 0, 31),
(1, 1, 32, 'Title', 'Title', 13, 0, 0, 1, 1, 0, 1, 0, 0, 32),
(1, 1, 33, 'UnrepeatedPasswordCount', 'UnrepeatedPasswordCount', 2, 2, 0, 1, 1, 0, 1, 0, 0, 33),
(1, 1, 34, 'UserName', 'UserName', 0, 50, 0, 1, 1, 0, 1, 0, 0, 34),
(1, 1, 35, 'WrongPasswordEntryCount', 'WrongPasswordEntryCount', 2, 2, 0, 1, 1, 0, 1, 0, 0, 35),
(1, 1, 36, 'PasswordConfirmation', 'PasswordConfirmation', 13, 0, 0, 1, 1, 0, 1, 0, 0, 36),
(1, 1, 37, 'DefaultCompanyName', 'DefaultCompanyName', 0, 50, 1, 0, 0, 0, 0, 0, 1, 37),
(1, 1, 38, 'DefaultPeriodName', 'DefaultPeriodName', 0, 50, 1, 0, 0, 0, 0, 0, 1, 38),
(1, 1, 39, 'SeqNo', 'SeqNo', 3, 4, 0, 1, 1, 0, 0, 0, 0, 39),
(1, 2, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(1, 2, 2, 'CommandsAccessible', 'CommandsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 2),
(1, 2, 3, 'CompaniesAccessible', 'CompaniesAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 3),
(1, 2, 4, 'Explanation', 'Explanation', 13, 0, 0, 1, 1, 0, 1, 0, 0, 4),
(1, 2, 5, 'GroupName', 'GroupName', 13, 0, 0, 1, 1, 0, 1, 0, 0, 5),
(1, 2, 6, 'GroupNo', 'GroupNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 6),
(1, 2, 7, 'HasAllRoles', 'HasAllRoles', 1, 1, 0, 1, 1, 0, 1, 0, 0, 7),
(1, 2, 8, 'ManagedViewFieldsAccessLevel', 'ManagedViewFieldsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 8),
(1, 2, 9, 'ManagedViewOnlyOwnCreatedRecordsAccessible', 'ManagedViewOnlyOwnCreatedRecordsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 9),
(1, 2, 10, 'ManagedViewsAccessLevel', 'ManagedViewsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 10),
(1, 2, 11, 'OnlyOwnCreatedReportsAccessible', 'OnlyOwnCreatedReportsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 11),
(1, 2, 12, 'OnlyTheseRoles', 'OnlyTheseRoles', 1, 1, 0, 1, 1, 0, 1, 0, 0, 12),
(1, 2, 13, 'PartCommandsAccessible', 'PartCommandsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 13),
(1, 2, 14, 'PartFieldsAccessLevel', 'PartFieldsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 14),
(1, 2, 15, 'PartFormButtonsAccessible', 'PartFormButtonsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 15),
(1, 2, 16, 'PartFormsAccessible', 'PartFormsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 16),
(1, 2, 17, 'PartManagerCommandsAccessible', 'PartManagerCommandsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 17),
(1, 2, 18, 'PartManagerFieldsAccessLevel', 'PartManagerFieldsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 18),
(1, 2, 19, 'PartManagerOnlyOwnCreatedRecordsAccessible', 'PartManagerOnlyOwnCreatedRecordsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 19),
(1, 2, 20, 'PartManagersAccessLevel', 'PartManagersAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 20),
(1, 2, 21, 'PartOnlyOwnCreatedRecordsAccessible', 'PartOnlyOwnCreatedRecordsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 21),
(1, 2, 22, 'PartsAccessLevel', 'PartsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 22),
(1, 2, 23, 'PeriodsAccessible', 'PeriodsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 23),
(1, 2, 24, 'ProcedureFieldsAccessLevel', 'ProcedureFieldsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 24),
(1, 2, 25, 'ProcedureOnlyOwnCreatedRecordsAccessible', 'ProcedureOnlyOwnCreatedRecordsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 25),
(1, 2, 26, 'ProceduresAccessLevel', 'ProceduresAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 26),
(1, 2, 27, 'ReportsAccessible', 'ReportsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 27),
(1, 2, 28, 'SpecialRights', 'SpecialRights', 13, 0, 0, 1, 1, 0, 1, 0, 0, 28),
(1, 2, 29, 'TableFieldsAccessLevel', 'TableFieldsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 29),
(1, 2, 30, 'TableOnlyOwnCreatedRecordsAccessible', 'TableOnlyOwnCreatedRecordsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 30),
(1, 2, 31, 'TablesAccessLevel', 'TablesAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 31),
(1, 2, 32, 'UnManagedViewFieldsAccessLevel', 'UnManagedViewFieldsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 32),
(1, 2, 33, 'UnManagedViewOnlyOwnCreatedRecordsAccessible', 'UnManagedViewOnlyOwnCreatedRecordsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 33),
(1, 2, 34, 'UnManagedViewsAccessLevel', 'UnManagedViewsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 34),
(1, 2, 35, 'UnitedViewFieldsAccessLevel', 'UnitedViewFieldsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 35),
(1, 2, 36, 'UnitedViewOnlyOwnCreatedRecordsAccessible', 'UnitedViewOnlyOwnCreatedRecordsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 36),
(1, 2, 37, 'UnitedViewsAccessLevel', 'UnitedViewsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 37),
(1, 2, 38, 'UserReportDesignsAccessLevel', 'UserReportDesignsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 38),
(1, 2, 39, 'UserReportsAccessible', 'UserReportsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 39),
(1, 2, 40, 'ViewFieldsAccessLevel', 'ViewFieldsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 40),
(1, 2, 41, 'ViewOnlyOwnCreatedRecordsAccessible', 'ViewOnlyOwnCreatedRecordsAccessible', 1, 1, 0, 1, 1, 0, 1, 0, 0, 41),
(1, 2, 42, 'ViewsAccessLevel', 'ViewsAccessLevel', 1, 1, 0, 1, 1, 0, 1, 0, 0, 42),
(1, 3, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(1, 3, 2, 'UserNo', 'UserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(1, 3, 3, 'UserName', 'UserName', 0, 50, 0, 1, 1, 0, 1, 0, 0, 3),
(1, 3, 4, 'SessionID', 'SessionID', 16, 16, 0, 1, 1, 0, 1, 0, 0, 4),
(1, 3, 5, 'VirtualPath', 'VirtualPath', 0, 50, 0, 1, 1, 0, 1, 0, 0, 5),
(1, 3, 6, 'ComputerName', 'ComputerName', 0, 50, 0, 1, 1, 0, 1, 0, 0, 6),
(1, 3, 7, 'RemoteIPAddress', 'RemoteIPAddress', 0, 50, 0, 1, 1, 0, 1, 0, 0, 7),
(1, 3, 8, 'LoginDateTime', 'LoginDateTime', 11, 8, 0, 1, 1, 0, 1, 0, 0, 8),
(1, 3, 9, 'CompanyName', 'CompanyName', 0, 50, 1, 0, 0, 0, 0, 0, 1, 9),
(1, 3, 10, 'PeriodName', 'PeriodName', 0, 50, 1, 0, 0, 0, 0, 0, 1, 10),
(1, 3, 11, 'SessionEnded', 'SessionEnded', 12, 1, 0, 1, 1, 0, 1, 0, 0, 11),
(1, 3, 12, 'LastAccessDateTime', 'LastAccessDateTime', 11, 8, 0, 1, 1, 0, 1, 0, 0, 12),
(1, 3, 13, 'SessionStartDateTime', 'SessionStartDateTime', 11, 8, 0, 1, 1, 0, 1, 0, 0, 13),
(1, 3, 14, 'ComputerUserName', 'ComputerUserName', 0, 50, 0, 1, 1, 0, 1, 0, 0, 14),
(1, 3, 15, 'LocalIPAddress', 'LocalIPAddress', 0, 50, 0, 1, 1, 0, 1, 0, 0, 15),
(1, 3, 16, 'MACAddress', 'MACAddress', 0, 50, 0, 1, 1, 0, 1, 0, 0, 16),
(1, 3, 17, 'UserAgent', 'UserAgent', 0, 250, 0, 1, 1, 0, 1, 0, 0, 17),
(1, 4, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(1, 4, 2, 'UserNo', 'UserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(1, 4, 3, 'SessionID', 'SessionID', 0, 50, 0, 1, 1, 0, 1, 0, 0, 3),
(1, 4, 4, 'ObjectType', 'ObjectType', 1, 1, 0, 1, 1, 0, 1, 0, 0, 4),
(1, 4, 5, 'ObjectProjectNo', 'ObjectProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 5),
(1, 4, 6, 'ObjectNo', 'ObjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 6),
(1, 4, 7, 'KeyValue', 'KeyValue', 0, 50, 0, 1, 1, 0, 1, 0, 0, 7),
(1, 4, 8, 'DateTime', 'DateTime', 11, 8, 0, 1, 1, 0, 1, 0, 0, 8),
(1, 5, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(1, 5, 2, 'ObjectType', 'ObjectType', 1, 1, 0, 1, 1, 0, 1, 0, 0, 2),
(1, 5, 3, 'ObjectProjectNo', 'ObjectProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(1, 5, 4, 'ObjectNo', 'ObjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 4),
(1, 5, 5, 'KeyValue', 'KeyValue', 0, 50, 0, 1, 1, 0, 1, 0, 0, 5),
(1, 5, 6, 'UserNo', 'UserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 6),
(1, 5, 7, 'DateTime', 'DateTime', 11, 8, 0, 1, 1, 0, 1, 0, 0, 7),
(1, 6, 1, 'AuditNo', 'AuditNo', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(1, 6, 2, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(1, 6, 3, 'UserNo', 'UserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(1, 6, 4, 'DateTime', 'DateTime', 11, 8, 0, 1, 1, 0, 1, 0, 0, 4),
(1, 6, 5, 'ProcessType', 'ProcessType', 1, 1, 0, 1, 1, 0, 1, 0, 0, 5),
(1, 6, 6, 'ObjectType', 'ObjectType', 1, 1, 0, 1, 1, 0, 1, 0, 0, 6),
(1, 6, 7, 'ObjectProjectNo', 'ObjectProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 7),
(1, 6, 8, 'ObjectNo', 'ObjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 8),
(1, 6, 9, 'SubObjectNo', 'SubObjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 9),
(1, 6, 10, 'KeyValue', 'KeyValue', 0, 50, 0, 1, 1, 0, 1, 0, 0, 10),
(1, 6, 11, 'Filter', 'Filter', 13, 0, 0, 1, 1, 0, 1, 0, 0, 11),
(1, 6, 12, 'Parameters', 'Parameters', 13, 0, 0, 1, 1, 0, 1, 0, 0, 12),
(1, 6, 13, 'Data', 'Data', 13, 0, 0, 1, 1, 0, 1, 0, 0, 13),
(1, 6, 14, 'Explanation', 'Explanation', 13, 0, 0, 1, 1, 0, 1, 0, 0, 14),
(1, 6, 15, 'SessionID', 'SessionID', 0, 50, 0, 1, 1, 0, 1, 0, 0, 15),
(1, 6, 16, 'ComputerName', 'ComputerName', 0, 50, 0, 1, 1, 0, 1, 0, 0, 16),
(1, 6, 17, 'ComputerUserName', 'ComputerUserName', 0, 50, 0, 1, 1, 0, 1, 0, 0, 17),
(1, 6, 18, 'LocalIPAddress', 'LocalIPAddress', 0, 50, 0, 1, 1, 0, 1, 0, 0, 18),
(1, 6, 19, 'RemoteIPAddress', 'RemoteIPAddress', 0, 50, 0, 1, 1, 0, 1, 0, 0, 19),
(1, 6, 20, 'MACAddress', 'MACAddress', 0, 50, 0, 1, 1, 0, 1, 0, 0, 20),
(1, 7, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(1, 7, 2, 'UserNo', 'UserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(1, 7, 3, 'PasswordNo', 'PasswordNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(1, 7, 4, 'Password', 'Password', 0, 50, 0, 1, 1, 0, 1, 0, 0, 4),
(1, 7, 5, 'DateTime', 'DateTime', 11, 8, 0, 1, 1, 0, 1, 0, 0, 5),
(1, 8, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(1, 8, 2, 'UserNo', 'UserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(1, 8, 3, 'Url', 'Url', 0, 250, 0, 1, 1, 0, 1, 0, 0, 3),
(1, 8, 4, 'Settings', 'Settings', 13, 0, 0, 1, 1, 0, 1, 0, 0, 4),
(1, 9, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(1, 9, 2, 'UserNo', 'UserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(1, 9, 3, 'LastUrl', 'LastUrl', 0, 250, 0, 1, 1, 0, 1, 0, 0, 3),
(1, 10, 1, 'LanguageNo', 'LanguageNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(1, 10, 2, 'LanguageName', 'LanguageName', 0, 50, 0, 1, 1, 0, 1, 0, 0, 2),
(1, 10, 3, 'CultureCode', 'CultureCode', 0, 50, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 1, 1, 'DepartmentID', 'DepartmentID', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 1, 2, 'DepartmentName', 'DepartmentName', 0, 100, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 1, 3, 'DisplayType', 'DisplayType', 1, 1, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 1, 4, 'Photo', 'Photo', 14, 0, 1, 1, 1, 0, 1, 0, 0, 4),
(303, 2, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(303, 2, 2, 'UserNo', 'UserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 2, 3, 'DepartmentID', 'DepartmentID', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 3, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(303, 3, 2, 'UserNo', 'UserNo', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 3, 3, 'AccessAdminPanel', 'AccessAdminPanel', 12, 1, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 4, 1, 'LabelNo', 'LabelNo', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 4, 2, 'SectionName', 'SectionName', 0, 100, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 4, 3, 'LabelKey', 'LabelKey', 0, 250, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 4, 4, 'CultureCode', 'CultureCode', 0, 10, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 4, 5, 'LabelText', 'LabelText', 13, 0, 0, 1, 1, 0, 1, 0, 0, 5);

INSERT INTO `Indexes` (`ProjectNo`, `TableNo`, `IndexNo`, `IndexName`, `Caption`, `IndexType`, `SeqNo`) VALUES
(1, 1, 1, 'PK_Users', 'Key', 3, 1),
(1, 2, 1, 'PK_UserGroups', 'Key', 3, 1),
(1, 3, 1, 'PK_ActiveUsers', 'Key', 3, 1),
(1, 4, 1, 'PK_ActiveRecords', 'Key', 3, 1),
(1, 5, 1, 'PK_RecordOwners', 'Key', 3, 1),
(1, 6, 1, 'PK_AuditDatas', 'Key', 3, 1),
(1, 7, 1, 'PK_UserPasswords', 'Key', 3, 1),
(1, 8, 1, 'PK_GridSettings', 'Key', 3, 1),
(1, 9, 1, 'PK_UserProjectLayoutSettings', 'Key', 3, 1),
(1, 10, 1, 'PK_Languages', 'Key', 3, 1),
(303, 1, 1, 'PK_Departments', 'Key', 3, 1),
(303, 2, 1, 'PK_UsersDepartments', 'Key', 3, 1),
(303, 3, 1, 'PK_UsersAdminRole', 'Key', 3, 1),
(303, 4, 1, 'PK_LanguageLabels', 'Key', 3, 1);

INSERT INTO `IndexFields` (`ProjectNo`, `TableNo`, `IndexNo`, `FieldNo`, `SeqNo`) VALUES
(1, 1, 1, 1, 1),
(1, 1, 1, 2, 2),
(1, 2, 1, 1, 1),
(1, 2, 1, 6, 2),
(1, 3, 1, 1, 1),
(1, 3, 1, 2, 2),
(1, 3, 1, 4, 3),
(1, 4, 1, 1, 1),
(1, 4, 1, 2, 2),
(1, 4, 1, 4, 3),
(1, 4, 1, 5, 4),
(1, 4, 1, 6, 5),
(1, 4, 1, 7, 6),
(1, 5, 1, 1, 1),
(1, 5, 1, 2, 2),
(1, 5, 1, 3, 3),
(1, 5, 1, 4, 4),
(1, 5, 1, 5, 5),
(1, 6, 1, 1, 1),
(1, 7, 1, 1, 1),
(1, 7, 1, 2, 2),
(1, 7, 1, 3, 3),
(1, 8, 1, 1, 1),
(1, 8, 1, 2, 2),
(1, 8, 1, 3, 3),
(1, 9, 1, 1, 1),
(1, 9, 1, 2, 2),
(1, 10, 1, 1, 1),
(303, 1, 1, 1, 1),
(303, 2, 1, 1, 1),
(303, 2, 1, 2, 2),
(303, 2, 1, 3, 3),
(303, 3, 1, 1, 1),
(303, 3, 1, 2, 2),
(303, 4, 1, 1, 1);

INSERT INTO `Parts` (`ProjectNo`, `PartNo`, `PartName`, `Caption`, `MainPartTableNo`, `Accessible`, `ServerClassName`, `ServerLibraryNo`, `SeqNo`) VALUES
(1, 101, 'Users', 'Users', 1, 0, 'Framework.Project.Designer.Server.Library.CUsersPart', 1, 101),
(1, 102, 'UserGroups', 'UserGroups', 1, 0, '', 0, 102),
(1, 103, 'ActiveUsers', 'ActiveUsers', 1, 0, '', 0, 103),
(1, 104, 'ActiveRecords', 'ActiveRecords', 1, 0, '', 0, 104),
(1, 105, 'RecordOwners', 'RecordOwners', 1, 0, '', 0, 105),
(1, 106, 'AuditDatas', 'AuditDatas', 1, 0, '', 0, 106),
(1, 107, 'UserPasswords', 'UserPasswords', 1, 0, '', 0, 107),
(1, 108, 'GridSettings', 'GridSettings', 1, 0, '', 0, 108),
(1, 109, 'UserProjectLayoutSettings', 'UserProjectLayoutSettings', 1, 0, '', 0, 109),
(1, 110, 'Languages', 'Languages', 1, 0, '', 0, 110),
(303, 20, 'Departments', 'Departments', 1, 1, 'ZalraDor.Admin.Web.Library.CDepartmentPart', 1, 20),
(303, 102, 'UsersDepartments', 'UsersDepartments', 1, 1, '', 0, 102),
(303, 103, 'UsersAdminRole', 'UsersAdminRole', 1, 1, '', 0, 103),
(303, 104, 'LanguageLabels', 'LanguageLabels', 1, 1, '', 0, 104),
(303, 10, 'Staff', 'Staff', 1, 1, 'ZalraDor.Admin.Web.Library.CStaffPart', 1, 10);

INSERT INTO `PartTables` (`ProjectNo`, `PartNo`, `PartTableNo`, `PartTableName`, `Caption`, `TableProjectNo`, `TableNo`, `CreateGrid`, `CreateEditors`, `AllFieldsVisible`, `AllFieldsCreateEditor`, `AllFieldsRecordList`, `Copyable`, `ServerClassName`, `ServerLibraryNo`) VALUES
(1, 101, 1, 'Users', 'Users', 1, 1, 1, 1, 1, 1, 1, 1, 'Framework.Project.Designer.Server.Library.CUsersPartTable', 1);

INSERT INTO `PartTables` (`ProjectNo`, `PartNo`, `PartTableNo`, `PartTableName`, `Caption`, `TableProjectNo`, `TableNo`, `CreateGrid`, `CreateEditors`, `AllFieldsVisible`, `AllFieldsCreateEditor`, `AllFieldsRecordList`, `Copyable`) VALUES
(1, 102, 1, 'UserGroups', 'UserGroups', 1, 2, 1, 1, 1, 1, 1, 1),
(1, 103, 1, 'ActiveUsers', 'ActiveUsers', 1, 3, 1, 1, 1, 1, 1, 1),
(1, 104, 1, 'ActiveRecords', 'ActiveRecords', 1, 4, 1, 1, 1, 1, 1, 1),
(1, 105, 1, 'RecordOwners', 'RecordOwners', 1, 5, 1, 1, 1, 1, 1, 1),
(1, 106, 1, 'AuditDatas', 'AuditDatas', 1, 6, 1, 1, 1, 1, 1, 1),
(1, 107, 1, 'UserPasswords', 'UserPasswords', 1, 7, 1, 1, 1, 1, 1, 1),
(1, 108, 1, 'GridSettings', 'GridSettings', 1, 8, 1, 1, 1, 1, 1, 1),
(1, 109, 1, 'UserProjectLayoutSettings', 'UserProjectLayoutSettings', 1, 9, 1, 1, 1, 1, 1, 1),
(1, 110, 1, 'Languages', 'Languages', 1, 10, 1, 1, 1, 1, 1, 1),
(303, 20, 1, 'Departments', 'Departments', 303, 1, 1, 1, 1, 1, 1, 1),
(303, 102, 1, 'UsersDepartments', 'UsersDepartments', 303, 2, 1, 1, 1, 1, 1, 1),
(303, 103, 1, 'UsersAdminRole', 'UsersAdminRole', 303, 3, 1, 1, 1, 1, 1, 1),
(303, 104, 1, 'LanguageLabels', 'LanguageLabels', 303, 4, 1, 1, 1, 1, 1, 1),
(303, 10, 1, 'Users', 'Staff', 1, 1, 1, 1, 1, 1, 1, 1);

INSERT INTO `PartFields` (`ProjectNo`, `PartNo`, `PartTableNo`, `FieldNo`, `RealFieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `Visible`, `SeqNo`) VALUES
(1, 101, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 1),
(1, 101, 1, 2, 2, 'UserNo', 'UserNo', 3, 4, 1, 2),
(1, 101, 1, 3, 3, 'AccountDisabled', 'AccountDisabled', 12, 1, 1, 3),
(1, 101, 1, 4, 4, 'AccountExpireDateTime', 'AccountExpireDateTime', 11, 8, 1, 4),
(1, 101, 1, 5, 5, 'AccountNeverExpires', 'AccountNeverExpires', 12, 1, 1, 5),
(1, 101, 1, 6, 6, 'AuthorityPriority', 'AuthorityPriority', 1, 1, 1, 6),
(1, 101, 1, 7, 7, 'CanNotChangePassword', 'CanNotChangePassword', 12, 1, 1, 7),
(1, 101, 1, 8, 8, 'DefaultCompanyNo', 'DefaultCompanyNo', 3, 4, 1, 8),
(1, 101, 1, 9, 9, 'DefaultFieldAccessLevel', 'DefaultFieldAccessLevel', 1, 1, 1, 9),
(1, 101, 1, 10, 10, 'DefaultListAccessLevel', 'DefaultListAccessLevel', 1, 1, 1, 10),
(1, 101, 1, 11, 11, 'DefaultObjectAccessible', 'DefaultObjectAccessible', 1, 1, 1, 11),
(1, 101, 1, 12, 12, 'DefaultOnlyOwnCreatedObjectsAccessible', 'DefaultOnlyOwnCreatedObjectsAccessible', 1, 1, 1, 12),
(1, 101, 1, 13, 13, 'DefaultPeriodNo', 'DefaultPeriodNo', 3, 4, 1, 13),
(1, 101, 1, 14, 14, 'Department', 'Department', 13, 0, 1, 14),
(1, 101, 1, 15, 15, 'EMail', 'EMail', 13, 0, 1, 15),
(1, 101, 1, 16, 16, 'Explanation', 'Explanation', 13, 0, 1, 16),
(1, 101, 1, 17, 17, 'HasAllRoles', 'HasAllRoles', 1, 1, 1, 17),
(1, 101, 1, 18, 18, 'LastAuthenticationDateTime', 'LastAuthenticationDateTime', 11, 8, 1, 18),
(1, 101, 1, 19, 19, 'ManagerUserNo', 'ManagerUserNo', 3, 4, 1, 19),
(1, 101, 1, 20, 20, 'MinimumPasswordLength', 'MinimumPasswordLength', 1, 1, 1, 20),
(1, 101, 1, 21, 21, 'MustChangePasswordAtFirstLogon', 'MustChangePasswordAtFirstLogon', 12, 1, 1, 21),
(1, 101, 1, 22, 22, 'Name', 'Name', 13, 0, 1, 22),
(1, 101, 1, 23, 23, 'OnlyTheseRoles', 'OnlyTheseRoles', 1, 1, 1, 23),
(1, 101, 1, 24, 24, 'Password', 'Password', 13, 0, 1, 24),
(1, 101, 1, 25, 25, 'PasswordExpireDateTime', 'PasswordExpireDateTime', 11, 8, 1, 25),
(1, 101, 1, 26, 26, 'PasswordNeverExpires', 'PasswordNeverExpires', 12, 1, 1, 26),
(1, 101, 1, 27, 27, 'PasswordStrength', 'PasswordStrength', 1, 1, 1, 27),
(1, 101, 1, 28, 28, 'RenewedPasswordValidityDuration', 'RenewedPasswordValidityDuration', 2, 2, 1, 28),
(1, 101, 1, 29, 29, 'SingleSignOn', 'SingleSignOn', 12, 1, 1, 29),
(1, 101, 1, 30, 30, 'SpecialRights', 'SpecialRights', 13, 0, 1, 30),
(1, 101, 1, 31, 31, 'Surname', 'Surname', 13, 0, 1, 31),
(1, 101, 1, 32, 32, 'Title', 'Title', 13, 0, 1, 32),
(1, 101, 1, 33, 33, 'UnrepeatedPasswordCount', 'UnrepeatedPasswordCount', 2, 2, 1, 33),
(1, 101, 1, 34, 34, 'UserName', 'UserName', 13, 0, 1, 34),
(1, 101, 1, 35, 35, 'WrongPasswordEntryCount', 'WrongPasswordEntryCount', 2, 2, 1, 35),
(1, 101, 1, 36, 36, 'PasswordConfirmation', 'PasswordConfirmation', 13, 0, 1, 36),
(1, 102, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 1),
(1, 102, 1, 2, 2, 'CommandsAccessible', 'CommandsAccessible', 1, 1, 1, 2),
(1, 102, 1, 3, 3, 'CompaniesAccessible', 'CompaniesAccessible', 1, 1, 1, 3),
(1, 102, 1, 4, 4, 'Explanation', 'Explanation', 13, 0, 1, 4),
(1, 102, 1, 5, 5, 'GroupName', 'GroupName', 13, 0, 1, 5),
(1, 102, 1, 6, 6, 'GroupNo', 'GroupNo', 3, 4, 1, 6),
(1, 102, 1, 7, 7, 'HasAllRoles', 'HasAllRoles', 1, 1, 1, 7),
(1, 102, 1, 8, 8, 'ManagedViewFieldsAccessLevel', 'ManagedViewFieldsAccessLevel', 1, 1, 1, 8),
(1, 102, 1, 9, 9, 'ManagedViewOnlyOwnCreatedRecordsAccessible', 'ManagedViewOnlyOwnCreatedRecordsAccessible', 1, 1, 1, 9),
(1, 102, 1, 10, 10, 'ManagedViewsAccessLevel', 'ManagedViewsAccessLevel', 1, 1, 1, 10),
(1, 102, 1, 11, 11, 'OnlyOwnCreatedReportsAccessible', 'OnlyOwnCreatedReportsAccessible', 1, 1, 1, 11),
(1, 102, 1, 12, 12, 'OnlyTheseRoles', 'OnlyTheseRoles', 1, 1, 1, 12),
(1, 102, 1, 13, 13, 'PartCommandsAccessible', 'PartCommandsAccessible', 1, 1, 1, 13),
(1, 102, 1, 14, 14, 'PartFieldsAccessLevel', 'PartFieldsAccessLevel', 1, 1, 1, 14),
(1, 102, 1, 15, 15, 'PartFormButtonsAccessible', 'PartFormButtonsAccessible', 1, 1, 1, 15),
(1, 102, 1, 16, 16, 'PartFormsAccessible', 'PartFormsAccessible', 1, 1, 1, 16),
(1, 102, 1, 17, 17, 'PartManagerCommandsAccessible', 'PartManagerCommandsAccessible', 1, 1, 1, 17),
(1, 102, 1, 18, 18, 'PartManagerFieldsAccessLevel', 'PartManagerFieldsAccessLevel', 1, 1, 1, 18),
(1, 102, 1, 19, 19, 'PartManagerOnlyOwnCreatedRecordsAccessible', 'PartManagerOnlyOwnCreatedRecordsAccessible', 1, 1, 1, 19),
(1, 102, 1, 20, 20, 'PartManagersAccessLevel', 'PartManagersAccessLevel', 1, 1, 1, 20),
(1, 102, 1, 21, 21, 'PartOnlyOwnCreatedRecordsAccessible', 'PartOnlyOwnCreatedRecordsAccessible', 1, 1, 1, 21),
(1, 102, 1, 22, 22, 'PartsAccessLevel', 'PartsAccessLevel', 1, 1, 1, 22),
(1, 102, 1, 23, 23, 'PeriodsAccessible', 'PeriodsAccessible', 1, 1, 1, 23),
(1, 102, 1, 24, 24, 'ProcedureFieldsAccessLevel', 'ProcedureFieldsAccessLevel', 1, 1, 1, 24),
(1, 102, 1, 25, 25, 'ProcedureOnlyOwnCreatedRecordsAccessible', 'ProcedureOnlyOwnCreatedRecordsAccessible', 1, 1, 1, 25),
(1, 102, 1, 26, 26, 'ProceduresAccessLevel', 'ProceduresAccessLevel', 1, 1, 1, 26),
(1, 102, 1, 27, 27, 'ReportsAccessible', 'ReportsAccessible', 1, 1, 1, 27),
(1, 102, 1, 28, 28, 'SpecialRights', 'SpecialRights', 13, 0, 1, 28),
(1, 102, 1, 29, 29, 'TableFieldsAccessLevel', 'TableFieldsAccessLevel', 1, 1, 1, 29),
(1, 102, 1, 30, 30, 'TableOnlyOwnCreatedRecordsAccessible', 'TableOnlyOwnCreatedRecordsAccessible', 1, 1, 1, 30),
(1, 102, 1, 31, 31, 'TablesAccessLevel', 'TablesAccessLevel', 1, 1, 1, 31),
(1, 102, 1, 32, 32, 'UnManagedViewFieldsAccessLevel', 'UnManagedViewFieldsAccessLevel', 1, 1, 1, 32),
(1, 102, 1, 33, 33, 'UnManagedViewOnlyOwnCreatedRecordsAccessible', 'UnManagedViewOnlyOwnCreatedRecordsAccessible', 1, 1, 1, 33),
(1, 102, 1, 34, 34, 'UnManagedViewsAccessLevel', 'UnManagedViewsAccessLevel', 1, 1, 1, 34),
(1, 102, 1, 35, 35, 'UnitedViewFieldsAccessLevel', 'UnitedViewFieldsAccessLevel', 1, 1, 1, 35),
(1, 102, 1, 36, 36, 'UnitedViewOnlyOwnCreatedRecordsAccessible', 'UnitedViewOnlyOwnCreatedRecordsAccessible', 1, 1, 1, 36),
(1, 102, 1, 37, 37, 'UnitedViewsAccessLevel', 'UnitedViewsAccessLevel', 1, 1, 1, 37),
(1, 102, 1, 38, 38, 'UserReportDesignsAccessLevel', 'UserReportDesignsAccessLevel', 1, 1, 1, 38),
(1, 102, 1, 39, 39, 'UserReportsAccessible', 'UserReportsAccessible', 1, 1, 1, 39),
(1, 102, 1, 40, 40, 'ViewFieldsAccessLevel', 'ViewFieldsAccessLevel', 1, 1, 1, 40),
(1, 102, 1, 41, 41, 'ViewOnlyOwnCreatedRecordsAccessible', 'ViewOnlyOwnCreatedRecordsAccessible', 1, 1, 1, 41),
(1, 102, 1, 42, 42, 'ViewsAccessLevel', 'ViewsAccessLevel', 1, 1, 1, 42),
(1, 103, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 1),
(1, 103, 1, 2, 2, 'UserNo', 'UserNo', 3, 4, 1, 2),
(1, 103, 1, 3, 3, 'UserName', 'UserName', 0, 50, 1, 3),
(1, 103, 1, 4, 4, 'SessionID', 'SessionID', 16, 16, 1, 4),
(1, 103, 1, 5, 5, 'VirtualPath', 'VirtualPath', 0, 50, 1, 5),
(1, 103, 1, 6, 6, 'ComputerName', 'ComputerName', 0, 50, 1, 6),
(1, 103, 1, 7, 7, 'RemoteIPAddress', 'RemoteIPAddress', 0, 50, 1, 7),
(1, 103, 1, 8, 8, 'LoginDateTime', 'LoginDateTime', 11, 8, 1, 8),
(1, 104, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 1),
(1, 104, 1, 2, 2, 'UserNo', 'UserNo', 3, 4, 1, 2),
(1, 104, 1, 3, 3, 'SessionID', 'SessionID', 0, 50, 1, 3),
(1, 104, 1, 4, 4, 'ObjectType', 'ObjectType', 1, 1, 1, 4),
(1, 104, 1, 5, 5, 'ObjectProjectNo', 'ObjectProjectNo', 3, 4, 1, 5),
(1, 104, 1, 6, 6, 'ObjectNo', 'ObjectNo', 3, 4, 1, 6),
(1, 104, 1, 7, 7, 'KeyValue', 'KeyValue', 0, 50, 1, 7),
(1, 104, 1, 8, 8, 'DateTime', 'DateTime', 11, 8, 1, 8),
(1, 105, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 1),
(1, 105, 1, 2, 2, 'ObjectType', 'ObjectType', 1, 1, 1, 2),
(1, 105, 1, 3, 3, 'ObjectProjectNo', 'ObjectProjectNo', 3, 4, 1, 3),
(1, 105, 1, 4, 4, 'ObjectNo', 'ObjectNo', 3, 4, 1, 4),
(1, 105, 1, 5, 5, 'KeyValue', 'KeyValue', 0, 50, 1, 5),
(1, 105, 1, 6, 6, 'UserNo', 'UserNo', 3, 4, 1, 6),
(1, 105, 1, 7, 7, 'DateTime', 'DateTime', 11, 8, 1, 7),
(1, 106, 1, 1, 1, 'AuditNo', 'AuditNo', 3, 4, 1, 1),
(1, 106, 1, 2, 2, 'ProjectNo', 'ProjectNo', 3, 4, 1, 2),
(1, 106, 1, 3, 3, 'UserNo', 'UserNo', 3, 4, 1, 3),
(1, 106, 1, 4, 4, 'DateTime', 'DateTime', 11, 8, 1, 4),
(1, 106, 1, 5, 5, 'ProcessType', 'ProcessType', 1, 1, 1, 5),
(1, 106, 1, 6, 6, 'ObjectType', 'ObjectType', 1, 1, 1, 6),
(1, 106, 1, 7, 7, 'ObjectProjectNo', 'ObjectProjectNo', 3, 4, 1, 7),
(1, 106, 1, 8, 8, 'ObjectNo', 'ObjectNo', 3, 4, 1, 8),
(1, 106, 1, 9, 9, 'SubObjectNo', 'SubObjectNo', 3, 4, 1, 9),
(1, 106, 1, 10, 10, 'KeyValue', 'KeyValue', 0, 50, 1, 10),
(1, 106, 1, 11, 11, 'Filter', 'Filter', 13, 0, 1, 11),
(1, 106, 1, 12, 12, 'Parameters', 'Parameters', 13, 0, 1, 12),
(1, 106, 1, 13, 13, 'Data', 'Data', 13, 0, 1, 13),
(1, 106, 1, 14, 14, 'Explanation', 'Explanation', 13, 0, 1, 14),
(1, 106, 1, 15, 15, 'SessionID', 'SessionID', 0, 50, 1, 15),
(1, 106, 1, 16, 16, 'ComputerName', 'ComputerName', 0, 50, 1, 16),
(1, 106, 1, 17, 17, 'ComputerUserName', 'ComputerUserName', 0, 50, 1, 17),
(1, 106, 1, 18, 18, 'LocalIPAddress', 'LocalIPAddress', 0, 50, 1, 18),
(1, 106, 1, 19, 19, 'RemoteIPAddress', 'RemoteIPAddress', 0, 50, 1, 19),
(1, 106, 1, 20, 20, 'MACAddress', 'MACAddress', 0, 50, 1, 20),
(1, 107, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 1),
(1, 107, 1, 2, 2, 'UserNo', 'UserNo', 3, 4, 1, 2),
(1, 107, 1, 3, 3, 'PasswordNo', 'PasswordNo', 3, 4, 1, 3),
(1, 107, 1, 4, 4, 'Password', 'Password', 0, 50, 1, 4),
(1, 107, 1, 5, 5, 'DateTime', 'DateTime', 11, 8, 1, 5),
(1, 108, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 1),
(1, 108, 1, 2, 2, 'UserNo', 'UserNo', 3, 4, 1, 2),
(1, 108, 1, 3, 3, 'Url', 'Url', 0, 250, 1, 3),
(1, 108, 1, 4, 4, 'Settings', 'Settings', 13, 0, 1, 4),
(1, 109, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 1),
(1, 109, 1, 2, 2, 'UserNo', 'UserNo', 3, 4, 1, 2),
(1, 109, 1, 3, 3, 'LastUrl', 'LastUrl', 0, 250, 1, 3),
(1, 110, 1, 1, 1, 'LanguageNo', 'LanguageNo', 3, 4, 1, 1),
(1, 110, 1, 2, 2, 'LanguageName', 'LanguageName', 0, 50, 1, 2),
(1, 110, 1, 3, 3, 'CultureCode', 'CultureCode', 0, 50, 1, 3),
(303, 20, 1, 1, 1, 'DepartmentID', 'DepartmentID', 3, 4, 1, 1),
(303, 20, 1, 2, 2, 'DepartmentName', 'DepartmentName', 0, 100, 1, 2),
(303, 20, 1, 3, 3, 'DisplayType', 'DisplayType', 1, 1, 1, 3),
(303, 20, 1, 4, 4, 'Photo', 'Photo', 14, 0, 1, 4),
(303, 102, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 1),
(303, 102, 1, 2, 2, 'UserNo', 'UserNo', 3, 4, 1, 2),
(303, 102, 1, 3, 3, 'DepartmentID', 'DepartmentID', 3, 4, 1, 3),
(303, 103, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 1),
(303, 103, 1, 2, 2, 'UserNo', 'UserNo', 3, 4, 1, 2),
(303, 103, 1, 3, 3, 'AccessAdminPanel', 'AccessAdminPanel', 12, 1, 1, 3),
(303, 104, 1, 1, 1, 'LabelNo', 'LabelNo', 3, 4, 1, 1),
(303, 104, 1, 2, 2, 'SectionName', 'SectionName', 0, 100, 1, 2),
(303, 104, 1, 3, 3, 'LabelKey', 'LabelKey', 0, 250, 1, 3),
(303, 104, 1, 4, 4, 'CultureCode', 'CultureCode', 0, 10, 1, 4),
(303, 104, 1, 5, 5, 'LabelText', 'LabelText', 13, 0, 1, 5),
(303, 10, 1, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 0, 1),
(303, 10, 1, 2, 2, 'UserNo', 'UserNo', 3, 4, 1, 2),
(303, 10, 1, 3, 3, 'AccountDisabled', 'AccountDisabled', 12, 1, 0, 3),
(303, 10, 1, 4, 4, 'AccountExpireDateTime', 'AccountExpireDateTime', 11, 8, 0, 4),
(303, 10, 1, 5, 5, 'AccountNeverExpires', 'AccountNeverExpires', 12, 1, 0, 5),
(303, 10, 1, 6, 6, 'AuthorityPriority', 'AuthorityPriority', 1, 1, 0, 6),
(303, 10, 1, 7, 7, 'CanNotChangePassword', 'CanNotChangePassword', 12, 1, 0, 7),
(303, 10, 1, 8, 8, 'DefaultCompanyNo', 'DefaultCompanyNo', 3, 4, 0, 8),
(303, 10, 1, 9, 9, 'DefaultFieldAccessLevel', 'DefaultFieldAccessLevel', 1, 1, 0, 9),
(303, 10, 1, 10, 10, 'DefaultListAccessLevel', 'DefaultListAccessLevel', 1, 1, 0, 10),
(303, 10, 1, 11, 11, 'DefaultObjectAccessible', 'DefaultObjectAccessible', 1, 1, 0, 11),
(303, 10, 1, 12, 12, 'DefaultOnlyOwnCreatedObjectsAccessible', 'DefaultOnlyOwnCreatedObjectsAccessible', 1, 1, 0, 12),
(303, 10, 1, 13, 13, 'DefaultPeriodNo', 'DefaultPeriodNo', 3, 4, 0, 13),
(303, 10, 1, 14, 14, 'Department', 'Department', 13, 0, 0, 14),
(303, 10, 1, 15, 15, 'EMail', 'EMail', 13, 0, 1, 15),
(303, 10, 1, 16, 16, 'Explanation', 'Explanation', 13, 0, 0, 16),
(303, 10, 1, 17, 17, 'HasAllRoles', 'HasAllRoles', 1, 1, 0, 17),
(303, 10, 1, 18, 18, 'LastAuthenticationDateTime', 'LastAuthenticationDateTime', 11, 8, 1, 18),
(303, 10, 1, 19, 19, 'ManagerUserNo', 'ManagerUserNo', 3, 4, 0, 19),
(303, 10, 1, 20, 20, 'MinimumPasswordLength', 'MinimumPasswordLength', 1, 1, 0, 20),
(303, 10, 1, 21, 21, 'MustChangePasswordAtFirstLogon', 'MustChangePasswordAtFirstLogon', 12, 1, 0, 21),
(303, 10, 1, 22, 22, 'Name', 'Name', 13, 0, 1, 22),
(303, 10, 1, 23, 23, 'OnlyTheseRoles', 'OnlyTheseRoles', 1, 1, 0, 23),
(303, 10, 1, 24, 24, 'Password', 'Password', 13, 0, 1, 24),
(303, 10, 1, 25, 25, 'PasswordExpireDateTime', 'PasswordExpireDateTime', 11, 8, 0, 25),
(303, 10, 1, 26, 26, 'PasswordNeverExpires', 'PasswordNeverExpires', 12, 1, 0, 26),
(303, 10, 1, 27, 27, 'PasswordStrength', 'PasswordStrength', 1, 1, 0, 27),
(303, 10, 1, 28, 28, 'RenewedPasswordValidityDuration', 'RenewedPasswordValidityDuration', 2, 2, 0, 28),
(303, 10, 1, 29, 29, 'SingleSignOn', 'SingleSignOn', 12, 1, 0, 29),
(303, 10, 1, 30, 30, 'SpecialRights', 'SpecialRights', 13, 0, 0, 30),
(303, 10, 1, 31, 31, 'Surname', 'Surname', 13, 0, 1, 31),
(303, 10, 1, 32, 32, 'Title', 'Title', 13, 0, 0, 32),
(303, 10, 1, 33, 33, 'UnrepeatedPasswordCount', 'UnrepeatedPasswordCount', 2, 2, 0, 33),
(303, 10, 1, 34, 34, 'UserName', 'UserName', 13, 0, 1, 34),
(303, 10, 1, 35, 35, 'WrongPasswordEntryCount', 'WrongPasswordEntryCount', 2, 2, 0, 35),
(303, 10, 1, 36, 36, 'PasswordConfirmation', 'PasswordConfirmation', 13, 0, 1, 36);

INSERT INTO `UnManagedViews` (`ProjectNo`, `ViewNo`, `ViewName`, `Caption`, `Command`, `Accessible`, `KeyFieldNo`, `SeqNo`) VALUES
(303, 1, 'unmanage_LanguageLabels', 'Language labels', 'SELECT LabelNo, LanguageId, SectionName, DefaultCaption, Caption FROM unmanage_LanguageLabels', 1, 1, 1);

INSERT INTO `UnManagedViewFields` (`ProjectNo`, `ViewNo`, `FieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `SeqNo`) VALUES
(303, 1, 1, 'LabelNo', 'LabelNo', 3, 4, 1),
(303, 1, 2, 'LanguageId', 'LanguageId', 3, 4, 2),
(303, 1, 3, 'SectionName', 'SectionName', 0, 100, 3),
(303, 1, 4, 'DefaultCaption', 'DefaultCaption', 0, 250, 4),
(303, 1, 5, 'Caption', 'Caption', 13, 0, 5);

-- The project's menu tree (MenuArrivalTreeNo, shown by MasterPage.cshtml), one record-list link (PartOpenType 0) a part;
-- the master page leaves out the parts the user may not open (30 to group 1). Its TreeGroupName is the site's VirtualPath
-- (CZalraDorAdmin.VirtualPath): the list pages take their window title from its items. The designer's Users part (1/101)
-- stays out: its list shows no columns; part 10 lists the staff users.
INSERT INTO `ArrivalTrees` (`ProjectNo`, `TreeNo`, `TreeName`, `TreeGroupName`, `Caption`, `SeqNo`) VALUES
(303, 1, 'Menu', 'admin', 'Menu', 1);

INSERT INTO `ArrivalTreeItems` (`ProjectNo`, `TreeNo`, `ItemNo`, `ItemName`, `Caption`, `ObjectType`, `ObjectProjectNo`, `ObjectNo`, `PartOpenType`, `RequiresAuthentication`, `SeqNo`) VALUES
(303, 1, 1, 'Staff', 'Staff', 6, 303, 10, 0, 1, 1),
(303, 1, 2, 'Departments', 'Departments', 6, 303, 20, 0, 1, 2),
(303, 1, 3, 'RegisteredUsers', 'Registered users', 6, 303, 30, 0, 1, 3);

UPDATE Projects SET MenuArrivalTreeNo = 1, AllowedWrongPasswordEntryCount = 3 WHERE ProjectNo = 303;

-- Help desk tables of CZalraDorCommon (024) in project 303: tickets, registered users (and their part), settings,
-- and the unmanaged view of the highest ticket number.
INSERT INTO `Tables` (`ProjectNo`, `TableNo`, `TableName`, `Caption`, `DatabaseNo`, `KeyFieldNo`, `Visual`, `Accessible`, `SeqNo`) VALUES
(303, 5, 'Tickets', 'Tickets', 1, 1, 0, 1, 5),
(303, 6, 'RegisteredUsers', 'RegisteredUsers', 1, 1, 0, 1, 6),
(303, 7, 'TicketSettings', 'TicketSettings', 1, 1, 0, 1, 7),
(303, 8, 'CompanySettings', 'CompanySettings', 1, 1, 0, 1, 8);

INSERT INTO `Fields` (`ProjectNo`, `TableNo`, `FieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `Nullable`, `Updatable`, `Copyable`, `AutoIncrement`, `Visible`, `Visual`, `ReadOnly`, `SeqNo`) VALUES
(303, 5, 1, 'TicketIntId', 'TicketIntId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 5, 2, 'TicketId', 'TicketId', 0, 20, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 6, 1, 'UserId', 'UserId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 6, 2, 'FullName', 'FullName', 0, 100, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 6, 3, 'EMail', 'EMail', 0, 100, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 6, 4, 'Password', 'Password', 0, 50, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 6, 5, 'PasswordConfirmation', 'PasswordConfirmation', 0, 50, 0, 1, 1, 0, 1, 0, 0, 5),
(303, 6, 6, 'RegisteredUserGroupId', 'RegisteredUserGroupId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 6),
(303, 7, 1, 'SettingId', 'SettingId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 7, 2, 'OverdueHours', 'OverdueHours', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 7, 3, 'TicketIdType', 'TicketIdType', 1, 1, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 7, 4, 'LeaveACopyOnServer', 'LeaveACopyOnServer', 1, 1, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 7, 5, 'RemoveFromServerAfterXday', 'RemoveFromServerAfterXday', 3, 4, 0, 1, 1, 0, 1, 0, 0, 5),
(303, 8, 1, 'SettingId', 'SettingId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 8, 2, 'CompanyName', 'CompanyName', 0, 100, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 8, 3, 'EMailAddressID', 'EMailAddressID', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 8, 4, 'DefaultEMailAddress', 'DefaultEMailAddress', 0, 100, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 8, 5, 'HideZalraDorLogo', 'HideZalraDorLogo', 12, 1, 0, 1, 1, 0, 1, 0, 0, 5),
(303, 8, 6, 'BannerUrl', 'BannerUrl', 0, 250, 0, 1, 1, 0, 1, 0, 0, 6),
(303, 8, 7, 'BannerWebLink', 'BannerWebLink', 0, 250, 0, 1, 1, 0, 1, 0, 0, 7);

INSERT INTO `Indexes` (`ProjectNo`, `TableNo`, `IndexNo`, `IndexName`, `Caption`, `IndexType`, `SeqNo`) VALUES
(303, 5, 1, 'PK_Tickets', 'Key', 3, 1),
(303, 6, 1, 'PK_RegisteredUsers', 'Key', 3, 1),
(303, 7, 1, 'PK_TicketSettings', 'Key', 3, 1),
(303, 8, 1, 'PK_CompanySettings', 'Key', 3, 1);

INSERT INTO `IndexFields` (`ProjectNo`, `TableNo`, `IndexNo`, `FieldNo`, `SeqNo`) VALUES
(303, 5, 1, 1, 1),
(303, 6, 1, 1, 1),
(303, 7, 1, 1, 1),
(303, 8, 1, 1, 1);

INSERT INTO `Parts` (`ProjectNo`, `PartNo`, `PartName`, `Caption`, `MainPartTableNo`, `Accessible`, `ServerClassName`, `ServerLibraryNo`, `SeqNo`) VALUES
(303, 30, 'RegisteredUsers', 'Registered users', 1, 1, '', 0, 30);

INSERT INTO `PartTables` (`ProjectNo`, `PartNo`, `PartTableNo`, `PartTableName`, `Caption`, `TableProjectNo`, `TableNo`, `CreateGrid`, `CreateEditors`, `AllFieldsVisible`, `AllFieldsCreateEditor`, `AllFieldsRecordList`, `Copyable`) VALUES
(303, 30, 1, 'RegisteredUsers', 'Registered users', 303, 6, 1, 1, 1, 1, 1, 1);

INSERT INTO `PartFields` (`ProjectNo`, `PartNo`, `PartTableNo`, `FieldNo`, `RealFieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `Visible`, `SeqNo`) VALUES
(303, 30, 1, 1, 1, 'UserId', 'UserId', 3, 4, 1, 1),
(303, 30, 1, 2, 2, 'FullName', 'FullName', 0, 100, 1, 2),
(303, 30, 1, 3, 3, 'EMail', 'EMail', 0, 100, 1, 3),
(303, 30, 1, 4, 4, 'Password', 'Password', 0, 50, 1, 4),
(303, 30, 1, 5, 5, 'PasswordConfirmation', 'PasswordConfirmation', 0, 50, 1, 5),
(303, 30, 1, 6, 6, 'RegisteredUserGroupId', 'RegisteredUserGroupId', 3, 4, 1, 6);

INSERT INTO `UnManagedViews` (`ProjectNo`, `ViewNo`, `ViewName`, `Caption`, `Command`, `Accessible`, `KeyFieldNo`, `SeqNo`) VALUES
(303, 2, 'vw_GetMaxTicketIntId', 'Highest ticket number', 'SELECT IFNULL(MAX(TicketIntId), 0) AS TicketIntId FROM Tickets', 1, 1, 2);

INSERT INTO `UnManagedViewFields` (`ProjectNo`, `ViewNo`, `FieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `SeqNo`) VALUES
(303, 2, 1, 'TicketIntId', 'TicketIntId', 3, 4, 1);


-- Part forms of the department (20) and staff (10) parts of project 303: one layout form on the main part table each
-- (PartTables.FormNo names it); Layout is the form's layout XML, deflate-compressed as CCompression.DeCompress reads it.
INSERT INTO `PartForms` (`ProjectNo`, `PartNo`, `FormNo`, `FormName`, `Caption`, `Explanation`, `PartTableNo`, `FormType`, `DisplayType`, `Width`, `Height`, `CreateEditors`, `CreateToolbar`, `CreateStandardButtons`, `Item_New`, `Item_Save`, `Item_SaveAndClose`, `Item_SaveAndNew`, `Item_Delete`, `Item_Copy`, `Item_Refresh`, `Item_Close`, `Layout`, `LayoutControlWidth`, `LayoutControlHeight`, `SeqNo`) VALUES
(303, 20, 1, 'DepartmentForm', 'Department', '', 1, 0, 0, 480, 188, 1, 1, 0, 1, 1, 1, 1, 1, 1, 1, 1, 0xCD965F4BC33014C5BF4A88AF32DB59650F6D1F541061C87063F81AE71D06D326A4B7C3FAE94D9BCE6D6C4B2AFEA96F21F9DDE49E7B0EA5F1236A3605CD99E0EFA0C90A74C1659ED0701050C294127CC1B0D919B34A96782D73D452D034565A2AD058919C6590D0137B3EB717D0341C84F1D99AD9A3EF10B282125EBC429550D42550B262A23447113D4887359D9742ACF1EDDABD8A59A5E0DEAC686ADBBAD5B2548E7E2CFB20253AA019BCA179EA3830967658340D4E49E000A766D8348D2E0D165E8C3C4FCE79C19F84E1974C14E0801B9157523F1B0F8E17B94D197E6BCC6D3AEA8BBCC3161572CC16A640DC80621A33C8B13EF23AB0C19BED1F36641839B809D36D97DEB4B4B3B0ECD7657E1A584FDEC36E648E61E94BB0951A0E6BA941F7609CF7120C5E28C1AAFA367F2A2C4BD00DEF44C2E9F5DF64A2B3C2FF1688A88F404C5E244A6F147CD44E06A251C70F7510FC5608BAA8EAD5FEEDE5EE1F43FA01, 460, 158, 1),
(303, 10, 1, 'StaffForm', 'Staff', '', 1, 0, 0, 480, 208, 1, 1, 0, 1, 1, 1, 1, 1, 1, 1, 1, 0xD598D14E833014865FA5A9B73A0171C364E342B31893B92C6E2EDED6D9258DA5256D99E2D35B86D391B9B68BC6E21D81EF40FF73BE5042FF410934C582204ADEB0002B2C24E16C00C34E0001CA734A1648ADCF8C50C90B75C599129CC2B49F0B9E63A14AC0508607F0A8BE3EAF6F00D3B013F64F37CC0E7DA370262120F2199703A844812158215AE84B09FC960E2B9A15946EF0EDDA9D8A5999E3B13E8269BDAC6BC18BDCB09E9ABDE35C19A0197E55FA51FB8111AF9B05D3E018040670AA9B0DD3B8ABB1B097581E3927923C52CD2F1195D800AF435E72F1A467B0BFC83C94E8476DFEB0A3BA91B5D9B45444650B5D40EF2516636EED7C8501C67F7900516CE0264860A69CECF8C85EB3EEB13E075575D8C27EC51BE1A5CDD43A62185511037701CEBC09A04F3A2A60261B1218A7FB7716D8B3B5CD83D887071324E58B7E81593D70001B1AC4896F0D1CA3B54D83739F1AE8F22511D93AA4B31260E156D5F0A317B5C58F0332B7CD95AE0F579CB68DF1013BC645D7B70AFF70B7E8F918FDB410CC65FA76AE21401879FF72744BD63609121F120C6F11A15605862799196B1A107BFF6A7489E575FEDB87CD9F08E93B, 460, 178, 1);
UPDATE `PartTables` SET `FormNo` = 1 WHERE `ProjectNo` = 303 AND `PartNo` IN (10, 20) AND `PartTableNo` = 1;
-- The department form's Photo item gets its image editor (the upload menu of /Part/UploadImage/).
-- (AllFieldsCreateEditor is a CDefaultYesNo: 1 = No would take every editor away; 0 = Default lets the fields' own CreateEditor decide.)
UPDATE `PartTables` SET `AllFieldsCreateEditor` = 0 WHERE `ProjectNo` = 303 AND `PartNo` = 20 AND `PartTableNo` = 1;
UPDATE `Fields` SET `CreateEditor` = 1, `WebDefaultEditor` = 1 WHERE `ProjectNo` = 303 AND `TableNo` = 1 AND `FieldNo` = 4;
UPDATE `PartFields` SET `CreateEditor` = 1 WHERE `ProjectNo` = 303 AND `PartNo` = 20 AND `PartTableNo` = 1 AND `FieldNo` = 4;
-- A department needs its name, a staff member a user name (refused on save when empty; CPartInfo takes a part field's Required only with EnableRequired).
UPDATE `Fields` SET `Required` = 1 WHERE `ProjectNo` = 303 AND `TableNo` = 1 AND `FieldName` = 'DepartmentName';
UPDATE `PartFields` SET `Required` = 1, `EnableRequired` = 1 WHERE `ProjectNo` = 303 AND ((`PartNo` = 20 AND `FieldName` = 'DepartmentName') OR (`PartNo` = 10 AND `FieldName` = 'UserName'));

-- The password history of a user (CNativeProjectAdapter.ChangePassword reads part "Users" table "UserPasswords"):
-- a detail part table of the Users part, joined on ProjectNo and UserNo, PasswordNo numbered by the part; a user may have none yet.
INSERT INTO `PartTables` (`ProjectNo`, `PartNo`, `PartTableNo`, `PartTableName`, `Caption`, `TableProjectNo`, `TableNo`, `ParentPartTableNo`, `CreateGrid`, `Copyable`, `AllowEmptyRecord`, `SeqNo`) VALUES
(1, 101, 2, 'UserPasswords', 'UserPasswords', 1, 7, 1, 1, 1, 1, 2);

INSERT INTO `PartFields` (`ProjectNo`, `PartNo`, `PartTableNo`, `FieldNo`, `RealFieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `Visible`, `VirtualAutoIncrement`, `SeqNo`) VALUES
(1, 101, 2, 1, 1, 'ProjectNo', 'ProjectNo', 3, 4, 1, 0, 1),
(1, 101, 2, 2, 2, 'UserNo', 'UserNo', 3, 4, 1, 0, 2),
(1, 101, 2, 3, 3, 'PasswordNo', 'PasswordNo', 3, 4, 1, 1, 3),
(1, 101, 2, 4, 4, 'Password', 'Password', 0, 50, 1, 0, 4);

INSERT INTO `ParentPartTableFieldRelations` (`ProjectNo`, `PartNo`, `PartTableNo`, `RelationFieldNo`, `RelationedFieldNo`, `SeqNo`) VALUES
(1, 101, 2, 1, 1, 1),
(1, 101, 2, 2, 2, 2);

-- The key field of Users (UserNo) must be the single field of a unique index (CTableInfo.KeyFieldInfo; Tables.KeyFieldNo 2 above); user
-- numbers are unique across projects.
INSERT INTO `Indexes` (`ProjectNo`, `TableNo`, `IndexNo`, `IndexName`, `Caption`, `IndexType`, `SeqNo`) VALUES
(1, 1, 2, 'UX_Users_UserNo', 'UserNo', 1, 2);
INSERT INTO `IndexFields` (`ProjectNo`, `TableNo`, `IndexNo`, `FieldNo`, `SeqNo`) VALUES
(1, 1, 2, 2, 1);

-- The columns of the staff and department lists (CProjectGridViewHelper.PrepareGrid shows the visible fields
-- with RecordListCreateEditor; the record list reads the RecordList fields).
UPDATE `Fields` SET `RecordList` = 1, `RecordListCreateEditor` = 1 WHERE (`ProjectNo` = 303 AND `TableNo` = 1 AND `FieldName` IN ('DepartmentID', 'DepartmentName', 'DisplayType'))
	OR (`ProjectNo` = 1 AND `TableNo` = 1 AND `FieldName` IN ('UserNo', 'UserName', 'Name', 'Surname', 'EMail', 'LastAuthenticationDateTime'));
-- AllFieldsVisible/AllFieldsRecordList are CDefaultYesNo (0 Default, 1 No, 2 Yes): 1 hid every field of the two
-- parts from their lists; by Default the staff part takes the Visible of its PartFields rows (EnableVisible) and
-- both take RecordList from their table fields.
UPDATE `PartTables` SET `AllFieldsVisible` = 0, `AllFieldsRecordList` = 0 WHERE `ProjectNo` = 303 AND `PartNo` IN (10, 20) AND `PartTableNo` = 1;
UPDATE `PartFields` SET `EnableVisible` = 1 WHERE `ProjectNo` = 303 AND `PartNo` = 10 AND `PartTableNo` = 1;
-- The two lists may be sorted and filtered (their grids' SettingsBehavior.AllowSort and filter row).
UPDATE `Parts` SET `Grid_AllowSort` = 1, `Grid_AllowFilter` = 1, `Grid_ShowFilterPanel` = 1 WHERE `ProjectNo` = 303 AND `PartNo` IN (10, 20);
UPDATE `PartTables` SET `Grid_AllowSort` = 1, `Grid_AllowFilter` = 1, `Grid_ShowFilterPanel` = 1 WHERE `ProjectNo` = 303 AND `PartNo` IN (10, 20) AND `PartTableNo` = 1;

-- The staff and department lists' window (CRecordListPage.CreateTORDAZAWindow: Form_Width/Form_Height; 0 drew it at
-- 0px, 800x650 is the list window GetShowFormScript takes when none is set) and its toolbar (Form_CreateToolbar and the
-- Item_ columns CRecordListPage/CModifiableRecordListPage build their menu items from).
UPDATE `Parts` SET `Form_CreateToolbar` = 1, `Form_Width` = 800, `Form_Height` = 650, `Item_New` = 1, `Item_Open` = 1, `Item_View` = 1, `Item_Delete` = 1,
	`Item_Copy` = 1, `Item_Refresh` = 1, `Item_RecordInfo` = 1, `Item_Navigation` = 1, `Item_Close` = 1 WHERE `ProjectNo` = 303 AND `PartNo` IN (10, 20);
-- The editors of the department and staff forms (CPartFormInfo.LoadUsedFields takes the fields with CreateEditor);
-- the staff part leaves them to the fields (AllFieldsCreateEditor 0 = Default, as the department part above).
UPDATE `Fields` SET `CreateEditor` = 1 WHERE (`ProjectNo` = 303 AND `TableNo` = 1 AND `FieldName` IN ('DepartmentName', 'DisplayType'))
	OR (`ProjectNo` = 1 AND `TableNo` = 1 AND `FieldName` IN ('UserNo', 'UserName', 'Password', 'PasswordConfirmation', 'Name', 'Surname', 'EMail'));
UPDATE `PartTables` SET `AllFieldsCreateEditor` = 0 WHERE `ProjectNo` = 303 AND `PartNo` = 10 AND `PartTableNo` = 1;
-- A department's DisplayType is chosen from its constant's values (CZalraDorDepartmentStatus: 0 public, 1 private);
-- WebDefaultEditor gives the field the constant's combo box (CProjectWebHelper.CreateEditor/CreateGridEditor).
INSERT INTO `Constants` (`ProjectNo`, `ConstantNo`, `ConstantName`, `Caption`, `SeqNo`) VALUES
(303, 1, 'DepartmentDisplayType', 'Department display type', 1);

INSERT INTO `ConstantValues` (`ProjectNo`, `ConstantNo`, `Name`, `Caption`, `Value`, `SeqNo`) VALUES
(303, 1, 'StatusPublic', 'Public', 0, 1),
(303, 1, 'StatusPrivate', 'Private', 1, 2);
UPDATE `Fields` SET `ConstantNo` = 1, `WebDefaultEditor` = 1 WHERE `ProjectNo` = 303 AND `TableNo` = 1 AND `FieldName` = 'DisplayType';
-- The staff part shows and makes users of project 303 only: the part table's Filter (CConditionInfo XML, item on part
-- field 1 ProjectNo = 303) filters its list (CServerDataObject.GetFilter) and fills a new row (CPartBase.ListChangedHandler).
UPDATE `PartTables` SET `Filter` = '<Condition><Condition><LogicOperator>And</LogicOperator><Active>True</Active></Condition><Item><No>1</No><Name /><ItemType>Normal</ItemType><FieldNo>1</FieldNo><Operator>Equal</Operator><Value>&lt;int&gt;303&lt;/int&gt;</Value><Active>True</Active></Item></Condition>'
	WHERE `ProjectNo` = 303 AND `PartNo` = 10 AND `PartTableNo` = 1;

-- The rest of CZalraDorCommon's (024) tables in project 303 (db/zalrador-site.zalrador.sql), the part ParserChangeLock
-- saves the parser's lock through, and the unmanaged views of the highest ticket process number and of the message IDs
-- that belong to a ticket response.
INSERT INTO `Tables` (`ProjectNo`, `TableNo`, `TableName`, `Caption`, `DatabaseNo`, `KeyFieldNo`, `Visual`, `Accessible`, `SeqNo`) VALUES
(303, 9, 'TicketStatus', 'TicketStatus', 1, 1, 0, 1, 9),
(303, 10, 'TicketPriority', 'TicketPriority', 1, 1, 0, 1, 10),
(303, 11, 'TicketType', 'TicketType', 1, 1, 0, 1, 11),
(303, 12, 'EMailQueues', 'EMailQueues', 1, 1, 0, 1, 12),
(303, 13, 'SmtpSettings', 'SmtpSettings', 1, 1, 0, 1, 13),
(303, 14, 'ParserLock', 'ParserLock', 1, 1, 0, 1, 14),
(303, 15, 'TicketResponses', 'TicketResponses', 1, 1, 0, 1, 15),
(303, 16, 'TicketMessageIDs', 'TicketMessageIDs', 1, 1, 0, 1, 16),
(303, 17, 'TicketReceipents', 'TicketReceipents', 1, 1, 0, 1, 17),
(303, 18, 'TicketAttachmentFiles', 'TicketAttachmentFiles', 1, 1, 0, 1, 18),
(303, 19, 'KbArticle', 'KbArticle', 1, 1, 0, 1, 19),
(303, 20, 'News', 'News', 1, 1, 0, 1, 20),
(303, 21, 'DwnAttachments', 'DwnAttachments', 1, 1, 0, 1, 21);

INSERT INTO `Fields` (`ProjectNo`, `TableNo`, `FieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `Nullable`, `Updatable`, `Copyable`, `AutoIncrement`, `Visible`, `Visual`, `ReadOnly`, `SeqNo`) VALUES
(303, 9, 1, 'StatusId', 'StatusId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 9, 2, 'StatusTitle', 'StatusTitle', 0, 100, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 9, 3, 'StatusType', 'StatusType', 1, 1, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 9, 4, 'DisplayType', 'DisplayType', 1, 1, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 9, 5, 'ForAllDepartment', 'ForAllDepartment', 1, 1, 0, 1, 1, 0, 1, 0, 0, 5),
(303, 9, 6, 'DepartmentID', 'DepartmentID', 3, 4, 0, 1, 1, 0, 1, 0, 0, 6),
(303, 10, 1, 'PriorityId', 'PriorityId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 10, 2, 'PriorityTitle', 'PriorityTitle', 0, 100, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 10, 3, 'DisplayOrder', 'DisplayOrder', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 10, 4, 'DisplayType', 'DisplayType', 1, 1, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 11, 1, 'TypeId', 'TypeId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 11, 2, 'TypeTitle', 'TypeTitle', 0, 100, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 11, 3, 'DisplayOrder', 'DisplayOrder', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 12, 1, 'EMailAddressID', 'EMailAddressID', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 12, 2, 'EMailAddress', 'EMailAddress', 0, 100, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 12, 3, 'MailServer', 'MailServer', 0, 100, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 12, 4, 'PortNumber', 'PortNumber', 3, 4, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 12, 5, 'ProtocolType', 'ProtocolType', 1, 1, 0, 1, 1, 0, 1, 0, 0, 5),
(303, 12, 6, 'UserName', 'UserName', 0, 100, 0, 1, 1, 0, 1, 0, 0, 6),
(303, 12, 7, 'Password', 'Password', 0, 100, 0, 1, 1, 0, 1, 0, 0, 7),
(303, 12, 8, 'DepartmentID', 'DepartmentID', 3, 4, 0, 1, 1, 0, 1, 0, 0, 8),
(303, 12, 9, 'StatusId', 'StatusId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 9),
(303, 12, 10, 'PriorityId', 'PriorityId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 10),
(303, 12, 11, 'TypeId', 'TypeId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 11),
(303, 13, 1, 'SettingId', 'SettingId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 13, 2, 'SmtpServer', 'SmtpServer', 0, 100, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 13, 3, 'SmtpPort', 'SmtpPort', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 13, 4, 'SmtpAuthentication', 'SmtpAuthentication', 12, 1, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 13, 5, 'SmtpUserName', 'SmtpUserName', 0, 100, 0, 1, 1, 0, 1, 0, 0, 5),
(303, 13, 6, 'SmtpPassword', 'SmtpPassword', 0, 100, 0, 1, 1, 0, 1, 0, 0, 6),
(303, 14, 1, 'LockId', 'LockId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 14, 2, 'IsLocked', 'IsLocked', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 15, 1, 'TicketIntId', 'TicketIntId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(303, 15, 2, 'TicketResponseId', 'TicketResponseId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 15, 3, 'ProcessID', 'ProcessID', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 15, 4, 'EMail', 'EMail', 0, 100, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 15, 5, 'SubjectHashCode', 'SubjectHashCode', 3, 4, 0, 1, 1, 0, 1, 0, 0, 5),
(303, 15, 6, 'ContentHashCode', 'ContentHashCode', 3, 4, 0, 1, 1, 0, 1, 0, 0, 6),
(303, 15, 7, 'RowAddDateTime', 'RowAddDateTime', 11, 8, 1, 1, 1, 0, 1, 0, 0, 7),
(303, 16, 1, 'MessageID', 'MessageID', 0, 250, 0, 1, 1, 0, 1, 0, 0, 1),
(303, 16, 2, 'ThreadIndexID', 'ThreadIndexID', 0, 250, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 16, 3, 'TicketIntId', 'TicketIntId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 16, 4, 'TicketResponseId', 'TicketResponseId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 17, 1, 'TicketIntId', 'TicketIntId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 1),
(303, 17, 2, 'UserId', 'UserId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 18, 1, 'AttachmentId', 'AttachmentId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 18, 2, 'FileContent', 'FileContent', 14, 0, 1, 1, 1, 0, 1, 0, 0, 2),
(303, 19, 1, 'KbArticleId', 'KbArticleId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 19, 2, 'KbArticleSubject', 'KbArticleSubject', 0, 250, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 19, 3, 'KbCategoryId', 'KbCategoryId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 19, 4, 'KbCategoryTitle', 'KbCategoryTitle', 0, 100, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 19, 5, 'Content', 'Content', 13, 0, 1, 1, 1, 0, 1, 0, 0, 5),
(303, 19, 6, 'KbArticleStatus', 'KbArticleStatus', 1, 1, 0, 1, 1, 0, 1, 0, 0, 6),
(303, 19, 7, 'RowAddDateTime', 'RowAddDateTime', 11, 8, 1, 1, 1, 0, 1, 0, 0, 7),
(303, 20, 1, 'NewsId', 'NewsId', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 20, 2, 'NewsSubject', 'NewsSubject', 0, 250, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 20, 3, 'Content', 'Content', 13, 0, 1, 1, 1, 0, 1, 0, 0, 3),
(303, 20, 4, 'NewsStatus', 'NewsStatus', 1, 1, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 20, 5, 'ReleaseDate', 'ReleaseDate', 11, 8, 1, 1, 1, 0, 1, 0, 0, 5),
(303, 20, 6, 'RowAddDateTime', 'RowAddDateTime', 11, 8, 1, 1, 1, 0, 1, 0, 0, 6),
(303, 21, 1, 'RowID', 'RowID', 3, 4, 0, 0, 0, 1, 1, 0, 1, 1),
(303, 21, 2, 'DwnId', 'DwnId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 2),
(303, 21, 3, 'DwnTitle', 'DwnTitle', 0, 250, 0, 1, 1, 0, 1, 0, 0, 3),
(303, 21, 4, 'DwnCategoryId', 'DwnCategoryId', 3, 4, 0, 1, 1, 0, 1, 0, 0, 4),
(303, 21, 5, 'DwnCategoryTitle', 'DwnCategoryTitle', 0, 100, 0, 1, 1, 0, 1, 0, 0, 5),
(303, 21, 6, 'FileName', 'FileName', 0, 250, 0, 1, 1, 0, 1, 0, 0, 6),
(303, 21, 7, 'FileSizeForDisplay', 'FileSizeForDisplay', 0, 20, 0, 1, 1, 0, 1, 0, 0, 7),
(303, 21, 8, 'FileType', 'FileType', 0, 20, 0, 1, 1, 0, 1, 0, 0, 8),
(303, 21, 9, 'DwnStatus', 'DwnStatus', 1, 1, 0, 1, 1, 0, 1, 0, 0, 9),
(303, 21, 10, 'RowAddDateTime', 'RowAddDateTime', 11, 8, 1, 1, 1, 0, 1, 0, 0, 10);

-- Names the helpers read beside the stored numbers, as SQL expressions of visual fields (CSqlBuilder puts the table's
-- alias before the table's own field names): a user's and a user's department's name, and a mailbox's department,
-- status, priority and type. The designer's Users and ActiveUsers (project 1) get their user's full name.
INSERT INTO `Fields` (`ProjectNo`, `TableNo`, `FieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `Nullable`, `Updatable`, `Copyable`, `AutoIncrement`, `Visible`, `Visual`, `ReadOnly`, `SqlExpression`, `SeqNo`) VALUES
(1, 1, 40, 'FullName', 'FullName', 0, 100, 1, 0, 0, 0, 1, 1, 1, 'CONCAT(Name, '' '', Surname)', 40),
(1, 3, 18, 'FullName', 'FullName', 0, 100, 1, 0, 0, 0, 1, 1, 1, '(SELECT CONCAT(U.Name, '' '', U.Surname) FROM $Methods.GetDatabasePrefix()Users U WHERE U.ProjectNo = ProjectNo AND U.UserNo = UserNo)', 18),
(303, 2, 4, 'DepartmentName', 'DepartmentName', 0, 100, 1, 0, 0, 0, 1, 1, 1, '(SELECT D.DepartmentName FROM Departments D WHERE D.DepartmentID = DepartmentID)', 4),
(303, 12, 12, 'DepartmentName', 'DepartmentName', 0, 100, 1, 0, 0, 0, 1, 1, 1, '(SELECT D.DepartmentName FROM Departments D WHERE D.DepartmentID = DepartmentID)', 12),
(303, 12, 13, 'StatusTitle', 'StatusTitle', 0, 100, 1, 0, 0, 0, 1, 1, 1, '(SELECT S.StatusTitle FROM TicketStatus S WHERE S.StatusId = StatusId)', 13),
(303, 12, 14, 'PriorityTitle', 'PriorityTitle', 0, 100, 1, 0, 0, 0, 1, 1, 1, '(SELECT P.PriorityTitle FROM TicketPriority P WHERE P.PriorityId = PriorityId)', 14),
(303, 12, 15, 'TypeTitle', 'TypeTitle', 0, 100, 1, 0, 0, 0, 1, 1, 1, '(SELECT T.TypeTitle FROM TicketType T WHERE T.TypeId = TypeId)', 15);

INSERT INTO `Indexes` (`ProjectNo`, `TableNo`, `IndexNo`, `IndexName`, `Caption`, `IndexType`, `SeqNo`) VALUES
(303, 9, 1, 'PK_TicketStatus', 'Key', 3, 1),
(303, 10, 1, 'PK_TicketPriority', 'Key', 3, 1),
(303, 11, 1, 'PK_TicketType', 'Key', 3, 1),
(303, 12, 1, 'PK_EMailQueues', 'Key', 3, 1),
(303, 13, 1, 'PK_SmtpSettings', 'Key', 3, 1),
(303, 14, 1, 'PK_ParserLock', 'Key', 3, 1),
(303, 15, 1, 'PK_TicketResponses', 'Key', 3, 1),
(303, 16, 1, 'PK_TicketMessageIDs', 'Key', 3, 1),
(303, 17, 1, 'PK_TicketReceipents', 'Key', 3, 1),
(303, 18, 1, 'PK_TicketAttachmentFiles', 'Key', 3, 1),
(303, 19, 1, 'PK_KbArticle', 'Key', 3, 1),
(303, 20, 1, 'PK_News', 'Key', 3, 1),
(303, 21, 1, 'PK_DwnAttachments', 'Key', 3, 1);

INSERT INTO `IndexFields` (`ProjectNo`, `TableNo`, `IndexNo`, `FieldNo`, `SeqNo`) VALUES
(303, 9, 1, 1, 1),
(303, 10, 1, 1, 1),
(303, 11, 1, 1, 1),
(303, 12, 1, 1, 1),
(303, 13, 1, 1, 1),
(303, 14, 1, 1, 1),
(303, 15, 1, 1, 1),
(303, 15, 1, 2, 2),
(303, 16, 1, 1, 1),
(303, 17, 1, 1, 1),
(303, 17, 1, 2, 2),
(303, 18, 1, 1, 1),
(303, 19, 1, 1, 1),
(303, 20, 1, 1, 1),
(303, 21, 1, 1, 1);

INSERT INTO `Parts` (`ProjectNo`, `PartNo`, `PartName`, `Caption`, `MainPartTableNo`, `Accessible`, `ServerClassName`, `ServerLibraryNo`, `SeqNo`) VALUES
(303, 40, 'ParserLock', 'Parser lock', 1, 1, '', 0, 40);

INSERT INTO `PartTables` (`ProjectNo`, `PartNo`, `PartTableNo`, `PartTableName`, `Caption`, `TableProjectNo`, `TableNo`, `CreateGrid`, `CreateEditors`, `AllFieldsVisible`, `AllFieldsCreateEditor`, `AllFieldsRecordList`, `Copyable`) VALUES
(303, 40, 1, 'ParserLock', 'Parser lock', 303, 14, 1, 1, 1, 1, 1, 1);

INSERT INTO `PartFields` (`ProjectNo`, `PartNo`, `PartTableNo`, `FieldNo`, `RealFieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `Visible`, `SeqNo`) VALUES
(303, 40, 1, 1, 1, 'LockId', 'LockId', 3, 4, 1, 1),
(303, 40, 1, 2, 2, 'IsLocked', 'IsLocked', 3, 4, 1, 2);

INSERT INTO `UnManagedViews` (`ProjectNo`, `ViewNo`, `ViewName`, `Caption`, `Command`, `Accessible`, `KeyFieldNo`, `SeqNo`) VALUES
(303, 3, 'vw_GetMaxTicketProcessId', 'Highest ticket process number', 'SELECT IFNULL(MAX(ProcessID), 0) AS ProcessID FROM TicketResponses', 1, 1, 3),
(303, 4, 'vw_MessagesExistTicket', 'Message IDs of ticket responses', 'SELECT M.ThreadIndexID, M.TicketIntId, M.TicketResponseId FROM TicketMessageIDs M JOIN TicketResponses R ON R.TicketIntId = M.TicketIntId AND R.TicketResponseId = M.TicketResponseId', 1, 1, 4);

INSERT INTO `UnManagedViewFields` (`ProjectNo`, `ViewNo`, `FieldNo`, `FieldName`, `Caption`, `DataType`, `DataSize`, `SeqNo`) VALUES
(303, 3, 1, 'ProcessID', 'ProcessID', 3, 4, 1),
(303, 4, 1, 'ThreadIndexID', 'ThreadIndexID', 0, 250, 1),
(303, 4, 2, 'TicketIntId', 'TicketIntId', 3, 4, 2),
(303, 4, 3, 'TicketResponseId', 'TicketResponseId', 3, 4, 3);
