/*
 * Binds the shared ActivityIR result type to VClassIV rows, adding nothing of its own.
 */
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus.Sync
{
    public class VClassIR : ActivityIR<VClassIV>
    {
    }
}
