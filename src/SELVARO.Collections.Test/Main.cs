/*
 * Creates the shared log lock and two 1024-entry log buffers, routes all Trace output into them,
 * runs the main form, then tears everything down in reverse order through nested finally blocks.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace SELVARO.Collections.Test {
	partial class Program {

		[STAThread]
		static void Main() {
			LogLock = new object();
			try {

				LogBufferA = new DemoLog(1024);
				try {
					LogBufferA.SilentOverflow = true;

					LogBufferB = new DemoLog(1024);
					try {
						LogBufferB.SilentOverflow = true;

						// Rebind 
						LogBufferIn = LogBufferA;
						LogBufferOut = LogBufferB;

						// Trace Listeners

						Trace.Listeners.Clear();
						Trace.Listeners.Add(new Listener());

						try {
							Application.EnableVisualStyles();
							Application.SetCompatibleTextRenderingDefault(false);
							Application.Run(new FrmMain());
						} finally {
							// Listeners are removed before the buffers are disposed, so no later
							// trace write reaches a disposed buffer.
							Trace.Listeners.Clear();
						}

					} finally {
						LogBufferB.Dispose();
						LogBufferB = null;
					}

				} finally {
					LogBufferA.Dispose();
					LogBufferA = null;
				}

			} finally {
				LogLock = null;
			}
		}
	}
}
