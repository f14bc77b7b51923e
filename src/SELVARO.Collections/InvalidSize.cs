/*
 * Exception thrown when Size is set below MIN_RINGBUFFER_SIZE or above MAX_RINGBUFFER_SIZE.
 */
using System;

namespace SELVARO.Collections
{
	public class InvalidSize : ApplicationException
	{
		public InvalidSize(string message) : base(message) {}
	}
}
