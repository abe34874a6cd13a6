namespace Velvidor
{
    /// <summary>Base of the classes that a BBB XML reply is read into.</summary>
    public class Result
    {
    }
}
