-- A small project for the loader tests (designer database): project 1 with one database, two
-- tables (Customers, Orders) with fields and indexes, and a part on Customers.
INSERT INTO Projects (ProjectNo, ProjectName, Caption, MasterDatabaseNo, ScriptLanguage, SeqNo)
VALUES (1, 'LoaderTest', 'Loader test', 1, 1, 1);

INSERT INTO `Databases` (ProjectNo, DatabaseNo, DatabaseName, Caption, DatabaseType, SeqNo)
VALUES (1, 1, 'LoaderTestData', 'Loader test data', 2, 1);

INSERT INTO Tables (ProjectNo, TableNo, TableName, Caption, DatabaseNo, KeyFieldNo, Visual, `Accessible`, SeqNo) VALUES
(1, 1, 'Customers', 'Customers', 1, 1, 0, 1, 1),
(1, 2, 'Orders', 'Orders', 1, 1, 0, 1, 2);

-- DataType: 0 Text, 3 Int, 7 Decimal.
INSERT INTO Fields (ProjectNo, TableNo, FieldNo, FieldName, Caption, DataType, DataSize, `Precision`, `Scale`, Nullable, Updatable, Copyable, AutoIncrement, Visible, Visual, SeqNo, ReadOnly) VALUES
(1, 1, 1, 'CustomerId', 'Customer', 3, 4, 0, 0, 0, 0, 0, 1, 1, 0, 1, 1),
(1, 1, 2, 'Name', 'Name', 0, 50, 0, 0, 0, 1, 1, 0, 1, 0, 2, 0),
(1, 1, 3, 'City', 'City', 0, 30, 0, 0, 1, 1, 1, 0, 1, 0, 3, 0),
(1, 2, 1, 'OrderId', 'Order', 3, 4, 0, 0, 0, 0, 0, 1, 1, 0, 1, 1),
(1, 2, 2, 'CustomerId', 'Customer', 3, 4, 0, 0, 0, 1, 1, 0, 1, 0, 2, 0),
(1, 2, 3, 'Amount', 'Amount', 7, 0, 18, 2, 0, 1, 1, 0, 1, 0, 3, 0);

-- IndexType: 0 Index, 3 PrimaryKey.
INSERT INTO Indexes (ProjectNo, TableNo, IndexNo, IndexName, Caption, IndexType, SeqNo) VALUES
(1, 1, 1, 'PK_Customers', 'Key', 3, 1),
(1, 1, 2, 'IX_Customers_Name', 'Name', 0, 2),
(1, 2, 1, 'PK_Orders', 'Key', 3, 1);

INSERT INTO IndexFields (ProjectNo, TableNo, IndexNo, FieldNo, SeqNo) VALUES
(1, 1, 1, 1, 1),
(1, 1, 2, 2, 1),
(1, 1, 2, 3, 2),
(1, 2, 1, 1, 1);

INSERT INTO Parts (ProjectNo, PartNo, PartName, Caption, MainPartTableNo, `Accessible`, SeqNo)
VALUES (1, 1, 'CustomersPart', 'Customers', 1, 1, 1);

INSERT INTO PartTables (ProjectNo, PartNo, PartTableNo, PartTableName, Caption, TableProjectNo, TableNo, SeqNo)
VALUES (1, 1, 1, 'Customers', 'Customers', 1, 1, 1);

-- The part takes every field of Customers; its row for Name overrides the caption.
INSERT INTO PartFields (ProjectNo, PartNo, PartTableNo, FieldNo, RealFieldNo, FieldName, Caption, EnableCaption, DataType, DataSize, SeqNo)
VALUES (1, 1, 1, 2, 2, 'Name', 'Customer name', 1, 0, 50, 1);

-- A part manager over Customers (DerivedObjectType 0 Table) in a part manager group.
INSERT INTO PartManagerGroups (ProjectNo, GroupNo, GroupName, Caption, SeqNo)
VALUES (1, 1, 'Managers', 'Managers', 1);

INSERT INTO PartManagers (ProjectNo, ManagerNo, ManagerName, Caption, GroupNo, DerivedObjectType, DerivedObjectNo, `Accessible`, SeqNo)
VALUES (1, 1, 'CustomersManager', 'Customers', 1, 0, 1, 1, 1);

-- A row update (UpdateType 1) of Orders into Customers through CustomersPart; its assignment sets
-- City to a value (SourceValueType 1) and keeps the default OppositeSourceValueType 0 (Field).
INSERT INTO RecordUpdates (ProjectNo, TableNo, UpdateNo, UpdateType, UpdateProjectNo, UpdateTableNo, UpdatePartNo, SeqNo)
VALUES (1, 2, 1, 1, 1, 1, 1, 1);

INSERT INTO RecordUpdateFieldAssignments (ProjectNo, TableNo, UpdateNo, TargetFieldNo, SourceValueType, SourceValue, SeqNo)
VALUES (1, 2, 1, 3, 1, 'Ankara', 1);
