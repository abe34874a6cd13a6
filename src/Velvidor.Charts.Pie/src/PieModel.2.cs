using System.Text.Json;

namespace Velvidor.Charts;

/// <summary>
/// Represents a data model for a pie chart visualization
/// </summary>
public class PieModel : ChartBase<PieItem>
{
    /// <summary>
    /// Gets the path to the MVC partial view that renders this chart
    /// </summary>
    public override string View => "~/Views/Charts/Pie.cshtml";

    /// <summary>
    /// Serializes the chart data items to JSON format
    /// </summary>
    /// <returns>JSON string representation of the chart items</returns>
    public string Json()
    {
        // Default serializer options keep property names as declared in C#, not camelCase, so the
        // page script must read them in that casing.
        return JsonSerializer.Serialize(Items);
    }
}
