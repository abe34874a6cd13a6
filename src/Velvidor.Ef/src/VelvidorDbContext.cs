/*
 * A concrete context whose own type selects its DbContextOptions registration.
 */
using Velvidor.DependencyInjection;

namespace Velvidor;

public class VelvidorDbContext(ILazyServiceProvider serviceProvider) 
    : VelvidorDbContextBase<VelvidorDbContext>(serviceProvider);
