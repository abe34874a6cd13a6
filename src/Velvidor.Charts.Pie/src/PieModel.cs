/*
 * Pie chart model naming its Razor view and exposing its items as JSON.
 */
using System.Text.Json;

namespace Velvidor.Charts;

public class PieModel : ChartBase<PieItem>
{
    public override string View => "~/Views/Charts/Pie.cshtml";

    public string Json()
    {
        // Default serializer options keep property names exactly as declared.
        return JsonSerializer.Serialize(Items);
    }

}
