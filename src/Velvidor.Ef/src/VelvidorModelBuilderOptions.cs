using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;

namespace Velvidor;

/// <summary>
/// Holds a ModelBuilder and a list of ModelBuilder configurator actions. The list starts empty and
/// cannot be replaced, but callers can add to it.
/// </summary>
public class VelvidorModelBuilderOptions
{
    public ModelBuilder ModelBuilder { get; set; }

    public List<Action<ModelBuilder>> Configurators { get; }

    public VelvidorModelBuilderOptions()
    {
        Configurators = new List<Action<ModelBuilder>>();
    }
}
