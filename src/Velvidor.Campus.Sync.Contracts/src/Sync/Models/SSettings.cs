/*
 * Holds public fields with fixed defaults for login template, company, year, term and acting user.
 */
namespace Velvidor.Campus.Sync.Models;

public class SSettings
{
    public string LoginTemplate = "@university.example";
    public int CompanyId = 4;
    public int Year = 2017;
    public int Term = 1;
    public int UId = 1;
    public string UName = "Sync";

}
