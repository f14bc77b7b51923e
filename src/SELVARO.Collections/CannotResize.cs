/*
 * Exception raised when resizing fails; the Size setter clears the buffer before throwing it.
 */
using System ;

namespace SELVARO.Collections
{
	public class CannotResize : ApplicationException
	{
		public CannotResize(string message) : base(message) {}
	}
}
