-- The first branch and its administrator (admin@pos.local, password Admin@123).
INSERT INTO Branches (Name, Code) VALUES ('Main Branch', 'MAIN');
INSERT INTO `User` (UserName, Email, PasswordHash, BranchId, UserType)
  SELECT 'admin@pos.local', 'admin@pos.local', 'ABCDLxG0G4m0lRJOipkhNqqqTFcOOAsSmt15hRcL4joXrLGa3EuJvfdBkf9Tj6OI/Q==', Id, 'ADMINISTRATOR'
  FROM Branches WHERE Code = 'MAIN';
INSERT INTO UserRole (UserId, RoleId)
  SELECT u.Id, r.Id FROM `User` u, Role r WHERE u.Email = 'admin@pos.local' AND r.Name IN ('ADMINISTRATOR', 'Admins');
