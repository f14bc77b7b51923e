/*
 * String ring buffer whose timeout check never throws and whose reported span doubles to 60
 * minutes.
 */
using System;

namespace SELVARO.Collections
{
	public class DemoLog : SELVARO.Collections.Generic.RingBuffer<string>
	{
		internal override bool IsDemoLog
		{
			get { return true ; }
		}

		internal override TimeSpan DemoTimeSpan
		{
			get { return TimeSpan.FromMinutes(TIMEOUT_DEMO * 2) ; }
		}

		public DemoLog(int size) : base(size) {}
	}
}
