/*
 * Empty internal attribute type that holds no data and has no behavior of its own.
 */
namespace Microsoft.CodeAnalysis
{
	internal sealed class EmbeddedAttribute : System.Attribute
	{
		public EmbeddedAttribute ()
		{
		}
	}
}
