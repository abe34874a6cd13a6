/*
 * Chooses whether GetDisplayName returns the Display attribute name or an HTML badge.
 */
namespace Velvidor;

public enum Display
{
    Name, WithStyle
}
