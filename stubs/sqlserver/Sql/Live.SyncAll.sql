-- SQLite form of [Live].[SyncAll] (stand-in for SQL Server). The T-SQL reads TDb as the database [Velvidor]; here that
-- is the file Velvidor.db beside LiveDb's file (the stand-in makes Database=X the file X.db), attached for the run.
-- params: 
ATTACH DATABASE (SELECT rtrim(file, replace(file, '/', '')) || 'Velvidor.db' FROM pragma_database_list WHERE name = 'main') AS Velvidor;
INSERT INTO "Company" (CompanyId, CompanyName, OrderIndex, Enable)
SELECT CompanyId, CompanyName, CompanyId, Enable FROM Velvidor."Company" WHERE true
ON CONFLICT (CompanyId) DO UPDATE SET CompanyName = excluded.CompanyName, Enable = excluded.Enable;
INSERT INTO "Tenant" (CompanyId, Name, "Order")
SELECT c.CompanyId, c.CompanyName, 1 FROM "Company" c WHERE NOT EXISTS (SELECT 1 FROM "Tenant" x WHERE x.CompanyId = c.CompanyId);
INSERT INTO "Department" (DepartmentId, CompanyId, DepartmentName, Enable)
SELECT DepartmentId, CompanyId, DepartmentName, Enable FROM Velvidor."Department" WHERE true
ON CONFLICT (DepartmentId) DO UPDATE SET CompanyId = excluded.CompanyId, DepartmentName = excluded.DepartmentName, Enable = excluded.Enable;
INSERT INTO "Unit" (UnitId, CompanyId, DepartmentId, UnitName, Enable)
SELECT UnitId, CompanyId, DepartmentId, UnitName, ifnull(Enable, 1) FROM Velvidor."Unit" WHERE true
ON CONFLICT (UnitId) DO UPDATE SET CompanyId = excluded.CompanyId, DepartmentId = excluded.DepartmentId, UnitName = excluded.UnitName, Enable = excluded.Enable;
INSERT INTO "Course" (CourseId, CompanyId, DepartmentId, UnitId, CourseName, Enable)
SELECT CourseId, CompanyId, DepartmentId, UnitId, Name, Deleted = 0 AND ifnull(Enable, 1) = 1 FROM Velvidor."Course" WHERE true
ON CONFLICT (CourseId) DO UPDATE SET CompanyId = excluded.CompanyId, DepartmentId = excluded.DepartmentId, UnitId = excluded.UnitId, CourseName = excluded.CourseName, Enable = excluded.Enable;
INSERT INTO "Meeting" (MeetingId, CompanyId, CourseId, DepartmentId, UnitId, ServerId, MeetingName, StartDate, Duration, Status, Deleted, Enable, GroupsAll, Record)
SELECT v.VClassId, c.CompanyId, v.CourseId, c.DepartmentId, c.UnitId, (SELECT x.ServerId FROM "Server" x WHERE x.ServerId = v.ProviderId),
       v.Name, v.StartDate, v.Duration, v.Status, v.Deleted, 1, v.GroupId IS NULL, 1
FROM Velvidor."VClass" v JOIN Velvidor."Course" c ON c.CourseId = v.CourseId WHERE true
ON CONFLICT (MeetingId) DO UPDATE SET CompanyId = excluded.CompanyId, CourseId = excluded.CourseId, DepartmentId = excluded.DepartmentId, UnitId = excluded.UnitId,
    ServerId = excluded.ServerId, MeetingName = excluded.MeetingName, StartDate = excluded.StartDate, Duration = excluded.Duration, Status = excluded.Status,
    Deleted = excluded.Deleted, GroupsAll = excluded.GroupsAll;
INSERT INTO "Session" (SessionId, CompanyId, CourseId, DepartmentId, UnitId, MeetingId, ServerId, SessionName, SessionKey, ImportKey, StartDate, Duration, Status, Deleted, GroupsAll, Record)
SELECT b.MId, b.CompanyId, v.CourseId, c.DepartmentId, c.UnitId, b.VClassId, (SELECT x.ServerId FROM "Server" x WHERE x.ServerId = b.ProviderId),
       v.Name, b.VClassKey, b.MeetingId, b.CDate, v.Duration, b.Status, b.Deleted, 1, 1
FROM Velvidor."BbbMeeting" b JOIN Velvidor."VClass" v ON v.VClassId = b.VClassId JOIN Velvidor."Course" c ON c.CourseId = v.CourseId WHERE true
ON CONFLICT (SessionId) DO UPDATE SET CompanyId = excluded.CompanyId, CourseId = excluded.CourseId, DepartmentId = excluded.DepartmentId, UnitId = excluded.UnitId,
    MeetingId = excluded.MeetingId, ServerId = excluded.ServerId, SessionName = excluded.SessionName, SessionKey = excluded.SessionKey, ImportKey = excluded.ImportKey,
    StartDate = excluded.StartDate, Duration = excluded.Duration, Status = excluded.Status, Deleted = excluded.Deleted;
DETACH DATABASE Velvidor;
