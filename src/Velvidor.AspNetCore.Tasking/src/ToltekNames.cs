// This folder still uses its pre-rename Toltek names for the module base and the tasking module.
global using ToltekModule = Velvidor.VelvidorModule;
global using ToltekTasking = Velvidor.VelvidorTasking;
