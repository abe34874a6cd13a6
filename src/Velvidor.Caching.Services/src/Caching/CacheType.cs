/*
 * Lists cache backends numbered from 1, so default zero matches no member.
 */
namespace Velvidor.Caching;
public enum CacheType
{
	Memory = 1,
	Sql = 2,
	Redis = 3,
	Lazy =4
}
