/*
 * Double-buffered trace logging: Trace writes go into whichever buffer is the current input, while
 * UpdateLog swaps input and output under the lock and then drains the output outside it, so
 * writers are not held up by the consumer.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Diagnostics;

using SELVARO.Collections.Generic;

namespace SELVARO.Collections.Test {
	static partial class Program {

		#region Logging

		public delegate void UpdateLogDelegate(string message);

		private class Listener : TraceListener {

			public override void Write(string message) {
				AddLog(message);
			}

			public override void WriteLine(string message) {
				AddLog(message);
			}
		}

		private static object LogLock = null;

		private static DemoLog LogBufferA = null;

		private static DemoLog LogBufferB = null;

		private static DemoLog LogBufferIn = null;

		private static DemoLog LogBufferOut = null;

		public static void AddLog(string message) {

			lock ( LogLock ) {
				try {

					// Failures are swallowed so logging never throws into Trace callers.
					LogBufferIn.PushFront(message);

				} catch {
					// MUTE
				}
			}
		}

		public static void UpdateLog(UpdateLogDelegate updatelog) {

			lock ( LogLock ) {
				if ( LogBufferIn == LogBufferB ) {
					// LogOut swaps to B and copy A
					LogBufferIn = LogBufferA;
					LogBufferOut = LogBufferB;
				} else {
					// LogOut swaps to A and copy B
					LogBufferIn = LogBufferB;
					LogBufferOut = LogBufferA;
				}
			}

			try {
				try {
					if ( updatelog != null ) {
						// Overflow is reported once, before the surviving messages.
						if ( LogBufferOut.Overflow ) {
							updatelog("[Log Overflow : Some messages are missing]");
						}

						while ( !LogBufferOut.Empty ) {
							updatelog(LogBufferOut.PopBack());
						}
					}
				} finally {
					// Clearing in finally leaves the buffer empty even if the callback throws,
					// before it becomes the input again.
					LogBufferOut.Clear();
				}
			} catch {
				// MUTE
			}
		}

		#endregion
	}
}
