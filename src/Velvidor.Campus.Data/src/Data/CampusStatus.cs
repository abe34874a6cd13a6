namespace Velvidor
{
    /// <summary>The life stages of a campus group, as stored in Group.Status.</summary>
    public enum CampusStatus
    {
        New = 1,
        Active = 2,
        Completed = 3,
        Canceled = 4
    }
}
