-- [Live].[StatsAll]: run after each live check. Gives every server its statistics row, and updates the figures of the
-- running sessions (Status 3): their minutes since the first check saw them, and the most moderators and viewers seen.
CREATE OR ALTER PROCEDURE [Live].[StatsAll]
AS
BEGIN
    SET NOCOUNT OFF;
    INSERT INTO [Live].[ServerStats] (ServerId)
    SELECT v.ServerId FROM [Live].[Server] v WHERE NOT EXISTS (SELECT 1 FROM [Live].[ServerStats] x WHERE x.ServerId = v.ServerId);
    UPDATE st SET Duration = DATEDIFF(MINUTE, st.SDateStart, GETDATE()),
        ModeratorsAtt = CASE WHEN st.ModeratorsCount > st.ModeratorsAtt THEN st.ModeratorsCount ELSE st.ModeratorsAtt END,
        ViewerAtt = CASE WHEN st.ViewerCount > st.ViewerAtt THEN st.ViewerCount ELSE st.ViewerAtt END
    FROM [Live].[SessionStats] st
    JOIN [Live].[Session] s ON s.SessionId = st.SessionId
    WHERE s.Status = 3 AND st.SDateStart IS NOT NULL;
END
