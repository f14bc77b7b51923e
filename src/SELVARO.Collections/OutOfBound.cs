/*
 * Exception thrown by the indexer for indexes outside 0 to Count minus one.
 */
using System ;

namespace SELVARO.Collections
{
	public class OutOfBound : ApplicationException
	{
		public OutOfBound(string message) : base(message) {}
	}
}
