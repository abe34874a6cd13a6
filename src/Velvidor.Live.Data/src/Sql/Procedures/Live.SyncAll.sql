-- [Live].[SyncAll]: brings the campus rows of TDb (database [Velvidor]) over to LiveDb: companies, departments, units,
-- courses, virtual classes as meetings (MeetingId = VClassId) and their BBB meetings as sessions (SessionId = MId,
-- SessionKey = VClassKey, ImportKey = the BBB meeting id, Status = the BBB meeting's status). A class or session keeps
-- its provider as ServerId only when a Live server has that id. A company with no tenant gets one of its own name.
CREATE OR ALTER PROCEDURE [Live].[SyncAll]
AS
BEGIN
    SET NOCOUNT OFF;
    MERGE [Live].[Company] t
    USING (SELECT CompanyId, CompanyName, Enable FROM [Velvidor].[App].[Company]) s ON t.CompanyId = s.CompanyId
    WHEN MATCHED THEN UPDATE SET CompanyName = s.CompanyName, Enable = s.Enable
    WHEN NOT MATCHED THEN INSERT (CompanyId, CompanyName, OrderIndex, Enable) VALUES (s.CompanyId, s.CompanyName, s.CompanyId, s.Enable);

    INSERT INTO [Live].[Tenant] (CompanyId, Name, [Order])
    SELECT c.CompanyId, c.CompanyName, 1 FROM [Live].[Company] c WHERE NOT EXISTS (SELECT 1 FROM [Live].[Tenant] x WHERE x.CompanyId = c.CompanyId);

    MERGE [Live].[Department] t
    USING (SELECT DepartmentId, CompanyId, DepartmentName, Enable FROM [Velvidor].[Uni].[Department]) s ON t.DepartmentId = s.DepartmentId
    WHEN MATCHED THEN UPDATE SET CompanyId = s.CompanyId, DepartmentName = s.DepartmentName, Enable = s.Enable
    WHEN NOT MATCHED THEN INSERT (DepartmentId, CompanyId, DepartmentName, Enable) VALUES (s.DepartmentId, s.CompanyId, s.DepartmentName, s.Enable);

    MERGE [Live].[Unit] t
    USING (SELECT UnitId, CompanyId, DepartmentId, UnitName, ISNULL(Enable, 1) AS Enable FROM [Velvidor].[Uni].[Unit]) s ON t.UnitId = s.UnitId
    WHEN MATCHED THEN UPDATE SET CompanyId = s.CompanyId, DepartmentId = s.DepartmentId, UnitName = s.UnitName, Enable = s.Enable
    WHEN NOT MATCHED THEN INSERT (UnitId, CompanyId, DepartmentId, UnitName, Enable) VALUES (s.UnitId, s.CompanyId, s.DepartmentId, s.UnitName, s.Enable);

    MERGE [Live].[Course] t
    USING (SELECT CourseId, CompanyId, DepartmentId, UnitId, Name, CAST(CASE WHEN Deleted = 0 AND ISNULL(Enable, 1) = 1 THEN 1 ELSE 0 END AS bit) AS Enable
           FROM [Velvidor].[Course].[Course]) s ON t.CourseId = s.CourseId
    WHEN MATCHED THEN UPDATE SET CompanyId = s.CompanyId, DepartmentId = s.DepartmentId, UnitId = s.UnitId, CourseName = s.Name, Enable = s.Enable
    WHEN NOT MATCHED THEN INSERT (CourseId, CompanyId, DepartmentId, UnitId, CourseName, Enable) VALUES (s.CourseId, s.CompanyId, s.DepartmentId, s.UnitId, s.Name, s.Enable);

    MERGE [Live].[Meeting] t
    USING (SELECT v.VClassId, c.CompanyId, v.CourseId, c.DepartmentId, c.UnitId, (SELECT x.ServerId FROM [Live].[Server] x WHERE x.ServerId = v.ProviderId) AS ServerId,
                  v.Name, v.StartDate, v.Duration, v.Status, v.Deleted, CAST(CASE WHEN v.GroupId IS NULL THEN 1 ELSE 0 END AS bit) AS GroupsAll
           FROM [Velvidor].[VClass].[VClass] v JOIN [Velvidor].[Course].[Course] c ON c.CourseId = v.CourseId) s ON t.MeetingId = s.VClassId
    WHEN MATCHED THEN UPDATE SET CompanyId = s.CompanyId, CourseId = s.CourseId, DepartmentId = s.DepartmentId, UnitId = s.UnitId, ServerId = s.ServerId,
        MeetingName = s.Name, StartDate = s.StartDate, Duration = s.Duration, Status = s.Status, Deleted = s.Deleted, GroupsAll = s.GroupsAll
    WHEN NOT MATCHED THEN INSERT (MeetingId, CompanyId, CourseId, DepartmentId, UnitId, ServerId, MeetingName, StartDate, Duration, Status, Deleted, Enable, GroupsAll, Record)
        VALUES (s.VClassId, s.CompanyId, s.CourseId, s.DepartmentId, s.UnitId, s.ServerId, s.Name, s.StartDate, s.Duration, s.Status, s.Deleted, 1, s.GroupsAll, 1);

    MERGE [Live].[Session] t
    USING (SELECT b.MId, b.CompanyId, v.CourseId, c.DepartmentId, c.UnitId, b.VClassId, (SELECT x.ServerId FROM [Live].[Server] x WHERE x.ServerId = b.ProviderId) AS ServerId,
                  v.Name, b.VClassKey, b.MeetingId, b.CDate, v.Duration, b.Status, b.Deleted
           FROM [Velvidor].[Bbb].[BbbMeeting] b JOIN [Velvidor].[VClass].[VClass] v ON v.VClassId = b.VClassId JOIN [Velvidor].[Course].[Course] c ON c.CourseId = v.CourseId) s
    ON t.SessionId = s.MId
    WHEN MATCHED THEN UPDATE SET CompanyId = s.CompanyId, CourseId = s.CourseId, DepartmentId = s.DepartmentId, UnitId = s.UnitId, MeetingId = s.VClassId, ServerId = s.ServerId,
        SessionName = s.Name, SessionKey = s.VClassKey, ImportKey = s.MeetingId, StartDate = s.CDate, Duration = s.Duration, Status = s.Status, Deleted = s.Deleted
    WHEN NOT MATCHED THEN INSERT (SessionId, CompanyId, CourseId, DepartmentId, UnitId, MeetingId, ServerId, SessionName, SessionKey, ImportKey, StartDate, Duration, Status, Deleted, GroupsAll, Record)
        VALUES (s.MId, s.CompanyId, s.CourseId, s.DepartmentId, s.UnitId, s.VClassId, s.ServerId, s.Name, s.VClassKey, s.MeetingId, s.CDate, s.Duration, s.Status, s.Deleted, 1, 1);
END
