namespace Velvidor.Campus.Student.Components
{
    /// <summary>Group.Status as the course list reads it: 2 is a started (running) group.</summary>
    public enum GroupState
    {
        Started = 2
    }
}
