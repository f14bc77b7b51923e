/*
 * Exception thrown by PopFront and PopBack when the buffer holds nothing.
 */
using System ;

namespace SELVARO.Collections
{
	public class Empty : ApplicationException
	{
		public Empty(string message) : base(message) {}
	}
}
