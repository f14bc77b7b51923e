/*
 * Exception thrown by CheckDemoTimeout once the span has expired, unless IsDemoLog is true.
 */
using System ;

namespace SELVARO.Collections
{
	public class DemoTimeout : ApplicationException
	{
		public DemoTimeout(string message) : base(message) {}
	}
}
