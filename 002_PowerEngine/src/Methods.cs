/*
 * Declares Methods, internal to the assembly, as a class with no members.
 */
namespace PowerEngine
{
	internal class Methods
	{

	}
}
