/*
 * Role data extended with a display color and a sort order number.
 */
using Velvidor.Models;

namespace Velvidor;

public class RoleView: RoleCore
{

    public string Color { get; set; }
    public int Order { get; set; }
}
