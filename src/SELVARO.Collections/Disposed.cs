/*
 * Exception thrown by guarded members once Dispose has set disposed.
 */
using System;

namespace SELVARO.Collections
{
	public class Disposed : ApplicationException
	{
		public Disposed(string message) : base(message) {}
	}
}
