/*
 * Exception thrown when adding to a full buffer while silent overflow is off.
 */
using System ;

namespace SELVARO.Collections
{
	public class Overflow : ApplicationException
	{
		public Overflow(string message) : base(message) {}
	}
}
