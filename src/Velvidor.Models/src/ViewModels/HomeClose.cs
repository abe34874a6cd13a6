/*
 * Carries an alert, a message and a close flag together.
 */
namespace Velvidor.ViewModels
{
    public class HomeClose
    {
        public string Alert { get; set; }
        public string Message { get; set; }
        public bool Close { get; set; }
    }
}
