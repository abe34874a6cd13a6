/*
 * Binds the shared CampusIR result type to UserIV rows, adding nothing of its own.
 */
using System.ComponentModel.DataAnnotations;

namespace Velvidor.Campus.Sync
{
    public class UserIR : CampusIR<UserIV>
    {
    }
}
