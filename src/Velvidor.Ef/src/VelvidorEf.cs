/*
 * Declares the module named "Velvidor.Ef" and, through DependsOn, its dependency on
 * VelvidorDomain.
 */
using Velvidor.Data;
using Velvidor.DependencyInjection;
using Velvidor.Domain;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Velvidor;

[DependsOn(typeof(VelvidorDomain))]
public class VelvidorEf : VelvidorModule
{
    public override string Name => "Velvidor.Ef";
}
