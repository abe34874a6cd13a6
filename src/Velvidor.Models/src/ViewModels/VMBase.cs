namespace Velvidor.ViewModels;

/// <summary>Base of the page view models.</summary>
public class VMBase
{
}

