/*
 * Response envelopes that pair a payload list with a status message; the client uses the list only
 * when the message's Code is "200".
 */
using System.Collections.Generic;
using Velvidor.Campus.Sync.Welnevik;

public class WelnevikDepartmentResult
{
    public List<WelnevikDepartment> TalviraBolum { get; set; }
    public WelnevikMessage HttpStatusCodeMessage { get; set; }
}

public class WelnevikFacultyResult
{
    public List<WelnevikFaculty> TalviraFakulte { get; set; }
    public WelnevikMessage HttpStatusCodeMessage { get; set; }
}

public class WelnevikMessage
{
    public string Code { get; set; }
    public string Message { get; set; }
}
