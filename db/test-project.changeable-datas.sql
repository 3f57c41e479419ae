-- Users, a group and its rights of the loader test project 1 (dynamic database).
INSERT INTO Users (ProjectNo, UserNo, UserName, Name, Surname, SeqNo)
VALUES (1, 1, 'tester', 'Test', 'User', 1);

INSERT INTO UserGroups (ProjectNo, GroupNo, GroupName, SeqNo) VALUES (1, 1, 'Editors', 1);

INSERT INTO UserGroupUsers (ProjectNo, UserNo, GroupNo, Preferred, SeqNo) VALUES (1, 1, 1, 1, 1);

-- AccessLevel 3 ViewEdit, FieldsAccessLevel 2 View.
INSERT INTO PartRights (ProjectNo, GroupNo, PartProjectNo, PartNo, AccessLevel, FieldsAccessLevel, SeqNo)
VALUES (1, 1, 1, 1, 3, 2, 1);

-- A user who is their own manager (2), and two users who manage each other (3 and 4).
INSERT INTO Users (ProjectNo, UserNo, UserName, ManagerUserNo, SeqNo)
VALUES (1, 2, 'selfmanaged', 2, 2), (1, 3, 'managerone', 4, 3), (1, 4, 'managertwo', 3, 4);
