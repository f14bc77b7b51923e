using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SELVARO.Collections.Test;
using Xunit;

// each test starts its own program; Program's log buffers are static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program through its Main on a thread of its own and drives the window it shows.
sealed class RunningProgram : IDisposable
{
	readonly Thread thread;
	public readonly FrmMain Form;

	public RunningProgram()
	{
		// Runs the program's own Main, as a normal start would.
		thread = new Thread(() => typeof(FrmMain).Assembly.EntryPoint.Invoke(null, null));
		// Windows Forms needs a single-threaded apartment, and a background thread cannot keep the
		// test process alive.
		thread.SetApartmentState(ApartmentState.STA);
		thread.IsBackground = true;
		thread.Start();
		// Polls up to 200 times at 50 ms, 10 seconds in all, for the window to show.
		for (int n = 0; n < 200 && (Form == null || !Form.Visible); n++)
		{
			Thread.Sleep(50);
			Form = Application.OpenForms.OfType<FrmMain>().FirstOrDefault();
		}
		Assert.True(Form != null && Form.Visible, "the window did not open");
	}

	// a job that never ends fails its test instead of stopping the run
	public T Do<T>(Func<T> action)
	{
		// Controls may only be touched on the window's own thread, so every job goes through
		// BeginInvoke.
		IAsyncResult call = Form.BeginInvoke(action);
		Assert.True(call.AsyncWaitHandle.WaitOne(10000), "the window stopped answering");
		return (T)Form.EndInvoke(call);
	}
	public void Do(Action action) { Do(() => { action(); return 0; }); }
	/// <summary>
	/// Searches nested controls too; a missing name throws on [0].
	/// </summary>
	Control Find(string name) { return Form.Controls.Find(name, true)[0]; }

	public void Click(string name, int times = 1)
	{
		for (int n = 0; n < times; n++) Do(() => ((Button)Find(name)).PerformClick());
	}
	public void Set(string name, string text) { Do(() => Find(name).Text = text); }
	public void Check(string name, bool value = true)
	{
		Do(() => { var c = Find(name); if (c is CheckBox) ((CheckBox)c).Checked = value; else ((RadioButton)c).Checked = value; });
	}
	public string Text(string name) { return Do(() => Find(name).Text); }
	public bool Checked(string name) { return Do(() => ((CheckBox)Find(name)).Checked); }

	// the right-hand pane, a line each
	public string[] Pane()
	{
		// Carriage returns and blank lines are dropped, so an empty pane gives no lines.
		return Text("RTPeekBuffer").Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != "").ToArray();
	}

	// waits for the program's timer to bring the message into the log
	public string WaitLog(string expected)
	{
		string log = "";
		// Waits up to 100 times at 50 ms, 5 seconds in all.
		for (int n = 0; n < 100 && !log.Contains(expected); n++)
		{
			Thread.Sleep(50);
			log = Text("RTLog");
		}
		Assert.Contains(expected, log);
		return log;
	}

	public void Dispose()
	{
		// Closing the window ends Main's message loop and lets the thread finish.
		Do(() => Form.Close());
		thread.Join(10000);
	}
}
