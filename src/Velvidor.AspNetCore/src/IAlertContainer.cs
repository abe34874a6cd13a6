/*
 * Contract for objects that expose a TempData dictionary.
 */
using Microsoft.AspNetCore.Mvc.ViewFeatures;

namespace Velvidor
{
    public interface IAlertContainer
    {
        public ITempDataDictionary TempData { get; set; }
    }
}
