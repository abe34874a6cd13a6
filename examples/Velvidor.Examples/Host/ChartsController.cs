using Microsoft.AspNetCore.Mvc;
using Velvidor.Charts;

namespace Velvidor.Examples.Host;

/// <summary>Charts (003, 073): a pie model rendered through the view it names (PieModel.View).</summary>
[Route("charts")]
public class ChartsController : Controller
{
    [HttpGet("pie")]
    public IActionResult Pie()
    {
        var pie = new PieModel
        {
            PlaceHolder = "attendance",
            Items = [new() { Label = "Katıldı", Data = 18, Color = "#2e7d32" }, new() { Label = "Katılmadı", Data = 4, Color = "#c62828" }],
        };
        return PartialView(pie.View, pie);
    }
}
