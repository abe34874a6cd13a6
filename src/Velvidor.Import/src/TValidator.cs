/*
 * Empty class with only a parameterless constructor; it holds no state and no behaviour.
 */
using System.Linq.Expressions;


namespace Velvidor
{
    public class TValidator
    {
        public TValidator()
        {
             
        }
    }
}
