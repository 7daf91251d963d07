// Stand-in for Boo.Lang's runtime services (not on any registry): the one member src/ calls.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo's "+" on a string: the right-hand value is turned into text and appended.
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
