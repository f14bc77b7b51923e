/*
 * Exception raised by the Size setter when the data array cannot be allocated.
 */
using System ;

namespace SELVARO.Collections
{
	public class CannotCreate : ApplicationException
	{
		public CannotCreate(string message) : base(message) {}
	}
}
