/*
 * Exception raised by QuickSort when any element comparison fails, such as for items that are not
 * comparable.
 */
using System ;

namespace SELVARO.Collections
{
	public class CannotSort : ApplicationException
	{
		public CannotSort(string message) : base(message) {}
	}
}
