/*
 * Holds one empty class with only a parameterless constructor.
 */
namespace CPPlusClassLib
{
	public class PlaceholderClass
	{
		public PlaceholderClass()
		{
		}
	}
}
