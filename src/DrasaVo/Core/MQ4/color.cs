/*
 * Declares an empty value type named color with no members.
 */
namespace DrasaVo.Core.MQ4
{
	public struct color
	{
	}
}
