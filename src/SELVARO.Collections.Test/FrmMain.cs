/*
 * A Windows Forms harness that drives a RingBuffer<object> created with 25 in its constructor,
 * letting a user push, pop, insert, remove, add, sort, clear and resize it. Each button handler
 * builds an item with CreateObject when it needs one, calls the buffer inside try/catch, reports
 * the outcome or the exception text through Program.AddLog, and then calls StatusUpdate to redraw
 * the flags, count and contents. A timer passes FUpdateLog to Program.UpdateLog on every tick and
 * refreshes the timeout label. The form's icon is read from the running assembly's own file
 * through Win32 calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace SELVARO.Collections.Test
{
	public class FrmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Upper bound checked in BTSetSize_Click; sizes above it are rejected before the buffer's
		/// Size setter is reached.
		/// </summary>
		private const int MAX_SIZE = 50;

		private System.Windows.Forms.Button BTPushFront;
		private System.Windows.Forms.RichTextBox RTLog;
		private System.Windows.Forms.Timer TIMain;
		private System.Windows.Forms.Button BTPopFront;
		private System.Windows.Forms.Button BTPushBack;
		private System.Windows.Forms.Button BTPopBack;
		private System.Windows.Forms.RichTextBox RTPeekBuffer;
		private System.Windows.Forms.Button BTSetSize;
		private System.Windows.Forms.TextBox TBSize;
		private System.Windows.Forms.GroupBox GBStatus;
		private System.Windows.Forms.CheckBox CXSilentOverflow;
		private System.Windows.Forms.CheckBox CXFull;
		private System.Windows.Forms.CheckBox CXEmpty;
		private System.Windows.Forms.CheckBox CXOverflow;
		private System.Windows.Forms.Button BTSort;
		private System.Windows.Forms.Button BTClear;
		private System.Windows.Forms.GroupBox GBItem;
		private System.Windows.Forms.TextBox TBItemText;
		private System.Windows.Forms.Button BTInsert;
		private System.Windows.Forms.Button BTRemove;
		private System.Windows.Forms.Button BTAdd;
		private System.Windows.Forms.TextBox TBInsert;
		private System.Windows.Forms.TextBox TBRemove;
		private System.Windows.Forms.TextBox TBCount;
		private System.Windows.Forms.Label LACount;
		private System.Windows.Forms.Button BTClearLog;
		private System.Windows.Forms.RadioButton RBText;
		private System.Windows.Forms.RadioButton RBRandom;
		private System.Windows.Forms.RadioButton RBInteger;
		private System.Windows.Forms.Button BTReset;
		private System.Windows.Forms.CheckBox CXReverse;
		private System.Windows.Forms.GroupBox GBPeekBufferIndex;
		private System.Windows.Forms.RadioButton RBIndex;
		private System.Windows.Forms.RadioButton RBPeekBuffer;
		private System.Windows.Forms.Button BTAbout;
		private System.Windows.Forms.Label LATimeout;
		private System.Windows.Forms.RadioButton RBPlusInteger;
		private System.Windows.Forms.RadioButton RBPlusRandom;
		private System.Windows.Forms.CheckBox CXIncrement;
		private System.Windows.Forms.TextBox TBInteger;
		private System.Windows.Forms.Button BTLicense;
		private System.Windows.Forms.Label LAVendor;

		#region Load & Free Library

		/// <summary>
		/// Win32 imports used only by GetApplicationIcon to load the executable as a module and
		/// read an icon resource from it.
		/// </summary>
		[DllImport( "kernel32.dll", SetLastError=false, CharSet=System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling=false )]
		private static extern IntPtr LoadLibrary( string lpFileName );

		[DllImport( "kernel32.dll", SetLastError=true, CharSet=System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling=false )]
		private static extern bool FreeLibrary(IntPtr hModule);

		[DllImport( "user32.dll", SetLastError=false, CharSet=System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling=false )]
		private static extern IntPtr LoadIcon( IntPtr hInstance, IntPtr lpIconID );

		[DllImport( "user32.dll", SetLastError=false, CharSet=System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling=false )]
		private static extern bool DestroyIcon( IntPtr handle );

		#endregion

		public FrmMain()
		{
			// The delegates wrap this form's UpdateLog and PeekBuffer methods and are created
			// before the controls so they exist as soon as anything can use them.
			Icon							= GetApplicationIcon();
			FUpdateLog						= new Program.UpdateLogDelegate( UpdateLog );
			FPeekBufferDelegate				= new RingBufferBase.PeekBufferDelegate( PeekBuffer );

			InitializeComponent();

			// The buffer must exist before the controls below are set, because setting
			// CXSilentOverflow.Checked can raise its CheckedChanged handler, and that handler and
			// StatusUpdate both read FBuffer.
			FBuffer							= new SELVARO.Collections.Generic.RingBuffer<object>( 25 );

			FBuffer.About();

			TBSize.Text						= FBuffer.Size.ToString();
			CXSilentOverflow.Checked		= FBuffer.SilentOverflow;
			// The index and counter boxes start at "0", which is also the value int.TryParse falls
			// back to when they hold text that is not a number.
			TBInsert.Text					= 0.ToString();
			TBRemove.Text					= 0.ToString();
			TBInteger.Text					= 0.ToString();
			FRandom							= new System.Random();
			StatusUpdate();
		}

		private void frmMain_FormClosing( object sender, System.Windows.Forms.FormClosingEventArgs e )
		{
			// Releases the buffer when the form closes; later code that touches FBuffer would find
			// it null.
			FBuffer.Dispose();
			FBuffer							= null;
		}

		#region Update Log and Status

		/// <summary>
		/// The single buffer every handler works on; it stays null until the constructor assigns
		/// it.
		/// </summary>
		private SELVARO.Collections.Generic.RingBuffer<object> FBuffer = null;
		Program.UpdateLogDelegate FUpdateLog = null;
		RingBufferBase.PeekBufferDelegate FPeekBufferDelegate = null;
		Random FRandom = null;

		/// <summary>
		///		Update the Log
		/// </summary>
		/// <param name="message">Message</param>
		private void UpdateLog( string message )
		{
			// The separator is left off for the first entry so the log never starts with a blank
			// line; each entry reads like "14:03:07:215 : Cleared".
			string lseparator						= "\r\n";

			if ( RTLog.Text.Length == 0 ) lseparator = "";
			RTLog.AppendText( string.Format( "{0}{1:HH:mm:ss:fff} : {2}",  lseparator, DateTime.Now, message ) );
			// Keeps the newest entry in view after each append.
			RTLog.ScrollToCaret();
		}

		/// <summary>
		///		Update the Peek Buffer Log
		/// </summary>
		/// <param name="message">Message</param>
		private void PeekBuffer( string message )
		{
			// Same first-line rule as UpdateLog, without a timestamp; also used as the callback
			// handed to the buffer through FPeekBufferDelegate.
			string lseparator						= "\r\n";

			if ( RTPeekBuffer.Text.Length == 0 ) lseparator = "";
			RTPeekBuffer.AppendText( string.Format("{0}{1}",  lseparator, message ) );
		}

		/// <summary>
		///		Update the status information.
		/// </summary>
		private void StatusUpdate()
		{
			CXOverflow.Checked						= FBuffer.Overflow;
			CXEmpty.Checked							= FBuffer.Empty;
			CXFull.Checked							= FBuffer.Full;
			TBCount.Text							= FBuffer.Count.ToString();
			// Cleared first so each refresh rebuilds the contents view from scratch and
			// PeekBuffer's first line again has no leading separator.
			RTPeekBuffer.Clear();

			// uses a delegate
			if ( RBPeekBuffer.Checked )
				FBuffer.PeekBuffer( FPeekBufferDelegate );
			else
			{
				int		lindex						= 0;

				foreach ( object lItem in FBuffer )
					PeekBuffer( string.Format( "{0:00} : {1}", lindex++, lItem ) );
			}
		}
		#endregion

		#region Shared

		/// <summary>
		///		Creates an object based on the current menu selection.
		///		#. Random (0 ... 999)
		///		#. Integer (Increment or not, can start at any index)
		///		#. Text (Plus Random or Integer (Increment or not))
		/// </summary>
		/// <returns>Randomly created object</returns>
		private object CreateObject()
		{
			int		lResult						= 0;

			// Random mode returns a boxed int from 0 to 999, since the upper bound of Random.Next
			// is exclusive.
			if ( RBRandom.Checked ) return FRandom.Next( 0, 1000 );

			if ( RBInteger.Checked )
			{
				// An unparsable counter leaves lResult at 0. The value before the increment is
				// returned, so with "7" in the box and Increment checked the item is 7 and the box
				// then shows 8.
				int.TryParse( TBInteger.Text, out lResult );
				int lreturn							= lResult;
				if ( CXIncrement.Checked ) lResult++;
				TBInteger.Text						= lResult.ToString();
				return lreturn;
			}
	
			// Text mode and both "+" modes return a string, while Random and Integer return an
			// int, so the buffer can hold a mix of types.
			string lResultText					= TBItemText.Text;

			if ( RBPlusRandom.Checked )
			{
				lResultText							+= string.Format( " {0}", FRandom.Next( 0, 1000 ) );
			}
			else if ( RBPlusInteger.Checked )
			{
				// "+ Integer" appends the counter and advances it like Integer mode, e.g. "Data"
				// with counter 7 gives "Data 7" and leaves 8 in the box.
				int.TryParse( TBInteger.Text, out lResult );
				lResultText							+= string.Format( " {0}", lResult );
				if ( CXIncrement.Checked ) lResult++;
				TBInteger.Text						= lResult.ToString();
			}

			return lResultText;
		}

		/// <summary>
		///		Retrieves the application icon
		/// </summary>
		/// <returns>Icon of the current application</returns>
		private Icon GetApplicationIcon()
		{
			try
			{
				// Loads the assembly's own file as a module, asks it for the icon with resource ID
				// 101, and returns null if the module or the icon cannot be loaded.
				Assembly	lassembly				= Assembly.GetExecutingAssembly();
				IntPtr		lassemblyInstance		= LoadLibrary( lassembly.Location );
				IntPtr		licon;

				if ( lassemblyInstance == IntPtr.Zero ) return null;

				try
				{
					licon							= LoadIcon( lassemblyInstance, new IntPtr(101) );

					if ( licon == IntPtr.Zero ) return null;

					try
					{
						return Icon.FromHandle( licon );
					}
					finally
					{
						DestroyIcon( licon );
					}
				}
				finally
				{
					// The finally blocks run after Icon.FromHandle, so the module is freed on
					// every path once it has been loaded.
					FreeLibrary( lassemblyInstance );
				}
			}
			catch
			{
			}

			return null;
		}

		#endregion

		#region Event Handlers

		private void TIMain_Tick(object sender, System.EventArgs e)
		{
			string lMessage							= string.Format( "{0} : Timeout", FBuffer.DemoTimeout );
			// The label is written only when its text changes, so it is not redrawn on every tick.
			if ( LATimeout.Text.CompareTo( lMessage ) != 0 ) LATimeout.Text = lMessage;
			Program.UpdateLog( FUpdateLog );
		}

		
		private void RTLog_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			try
			{
				// Opens the clicked link with the shell; a failure is ignored so a bad link cannot
				// break the log.
				System.Diagnostics.Process.Start( e.LinkText );
			}
			catch
			{
			}
		}

		#endregion

		#region Event Handlers

		private void BTSetSize_Click(object sender, System.EventArgs e)
		{
			try
			{
				int		lsize						= FBuffer.Size;

				// Text that is not a number falls back to the current size, so nothing changes; a
				// value over MAX_SIZE is reported as an exception. Any other value, including zero
				// or a negative number, goes to the Size setter, and any exception it raises is
				// logged.
				if ( !int.TryParse( TBSize.Text, out lsize ) ) lsize = FBuffer.Size;
				if ( lsize > MAX_SIZE ) throw new Exception( string.Format( "In this application the maximum buffer size is {0} (can be adapted)", MAX_SIZE ) );
				if ( lsize != FBuffer.Size )
				{
					FBuffer.Size					= lsize;
					Program.AddLog( string.Format( "Set Size : {0}", FBuffer.Size ) );
				}
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Set Size : {0}", e1.Message ) );
			}
			// Runs after the catch as well, so the box always shows the size the buffer actually
			// has, e.g. typing 60 logs the error and puts the old size back.
			TBSize.Text								= FBuffer.Size.ToString();
			StatusUpdate();
		}

		private void CXSilentOverflow_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Also raised when the constructor sets the checkbox to match the buffer, if that
				// changes its state.
				FBuffer.SilentOverflow				= CXSilentOverflow.Checked;
				Program.AddLog( string.Format( "Silent Overflow : {0}", FBuffer.SilentOverflow ) );
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Silent Overflow : {0}", e1.Message ) );
			}
			StatusUpdate();
		}

		private void BTInsert_Click(object sender, System.EventArgs e)
		{
			int		lindex							= 0;

			try
			{
				int.TryParse( TBInsert.Text, out lindex );
				// Rewrites the box with the parsed value, so bad text becomes "0" and the user
				// sees the index that was used.
				TBInsert.Text						= lindex.ToString();
				// The item is created before Insert, so in Integer or "+ Integer" mode the counter
				// advances even when Insert then throws.
				object lItem							= CreateObject();
				FBuffer.Insert( lindex, lItem );
				Program.AddLog( string.Format( "Insert at index {0} : {1}", lindex, lItem ) );
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Insert at index {0} : {1}", lindex, e1.Message ) );
			}
			StatusUpdate();
		}

		private void BTRemove_Click(object sender, System.EventArgs e)
		{
			int		lindex							= 0;

			try
			{
				int.TryParse( TBRemove.Text, out lindex );
				TBRemove.Text						= lindex.ToString();
				// Unparsable text removes at index 0; an index the buffer rejects is reported
				// through the catch.
				FBuffer.RemoveAt( lindex );
				Program.AddLog( string.Format( "Remove at index {0}", lindex ) );
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Remove at index {0} : {1}", lindex, e1.Message ) );
			}
			StatusUpdate();
		}

		private void BTPushFront_Click(object sender, System.EventArgs e)
		{
			try
			{
				object lItem						= CreateObject();
				FBuffer.PushFront( lItem );
				Program.AddLog( string.Format( "Push Front : {0}", lItem ) );
				
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Push Front : {0}", e1.Message ) );
			}
			StatusUpdate();
		}

		private void BTPopFront_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The success message is built only if PopFront returns; otherwise the catch logs
				// the exception text.
				Program.AddLog( string.Format( "Pop Front : {0}", FBuffer.PopFront() ) );
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Pop Front : {0}", e1.Message ) );
			}
			StatusUpdate();
		}

		private void BTPushBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				object lItem						= CreateObject();
				FBuffer.PushBack( lItem );
				Program.AddLog( string.Format( "Push Back : {0}", lItem ) );
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Push Back : {0}", e1.Message ) );
			}
			StatusUpdate();
		}

		private void BTPopBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				Program.AddLog( string.Format( "Pop Back : {0}", FBuffer.PopBack() ) );
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Pop Back : {0}", e1.Message ) );
			}
			StatusUpdate();
		}

		private void BTClear_Click(object sender, System.EventArgs e)
		{
			try
			{
				FBuffer.Clear();
				Program.AddLog( "Cleared" );
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Clear : {0}", e1.Message ) );
			}
			StatusUpdate();
		}

		private void BTAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				object lItem						= CreateObject();
				FBuffer.Add( lItem );
				Program.AddLog( string.Format( "Add : {0}", lItem ) );
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Add : {0}", e1.Message ) );
			}
			StatusUpdate();
		}

		private void BTSort_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The Reverse checkbox chooses descending order through ReverseSort, otherwise
				// ascending through Sort.
				if ( CXReverse.Checked )
				{
					FBuffer.ReverseSort();
					Program.AddLog( "Reverse Sorted" );
				}
				else
				{
					FBuffer.Sort();
					Program.AddLog( "Sorted" );
				}
			}
			catch ( Exception e1 )
			{
				Program.AddLog( string.Format( "Exception : Sort : {0}", e1.Message ) );
			}
			StatusUpdate();
		}

		private void BTReset_Click(object sender, System.EventArgs e)
		{
			// Sets the integer counter back to 0 for Integer and "+ Integer" modes.
			TBInteger.Text							= 0.ToString();
			StatusUpdate();
		}

		private void RBPeekBuffer_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio buttons raise CheckedChanged when the choice flips, so the contents view
			// is rebuilt in the new mode.
			StatusUpdate();
		}

		private void RBIndex_CheckedChanged(object sender, System.EventArgs e)
		{
			StatusUpdate();
		}

		private void BTClearLog_Click(object sender, System.EventArgs e)
		{
			RTLog.Clear();
		}

		private void BTAbout_Click(object sender, System.EventArgs e)
		{
			// The log is cleared first so the buffer's About output is the only text left in it.
			RTLog.Clear();

			FBuffer.About();
		}

		private void BTLicense_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The relative path is resolved against the current working directory; if it
				// fails, the instructions below are written to the log instead.
				System.Diagnostics.Process.Start( "..\\..\\..\\License.html" );
			}
			catch
			{
				Program.AddLog( "." ); 
				Program.AddLog( "Unable to show license, file not found." ); 
				Program.AddLog( "." ); 
				Program.AddLog( "Please, check the installation directory for the file :" ); 
				Program.AddLog( "." ); 
				Program.AddLog( "   License.html" ); 
				Program.AddLog( "." ); 
			}
		}

		private void LAVendor_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the label's own text with the shell; failures are ignored.
				System.Diagnostics.Process.Start( LAVendor.Text );
			}
			catch
			{
			}
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// The container owns TIMain, created with it in InitializeComponent, so
					// disposing it also disposes the timer.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BTPushFront = new System.Windows.Forms.Button();
			this.RTLog = new System.Windows.Forms.RichTextBox();
			this.TIMain = new System.Windows.Forms.Timer(this.components);
			this.BTPopFront = new System.Windows.Forms.Button();
			this.BTPushBack = new System.Windows.Forms.Button();
			this.BTPopBack = new System.Windows.Forms.Button();
			this.RTPeekBuffer = new System.Windows.Forms.RichTextBox();
			this.BTSetSize = new System.Windows.Forms.Button();
			this.TBSize = new System.Windows.Forms.TextBox();
			this.GBStatus = new System.Windows.Forms.GroupBox();
			this.TBCount = new System.Windows.Forms.TextBox();
			this.LACount = new System.Windows.Forms.Label();
			this.CXFull = new System.Windows.Forms.CheckBox();
			this.CXEmpty = new System.Windows.Forms.CheckBox();
			this.CXOverflow = new System.Windows.Forms.CheckBox();
			this.CXSilentOverflow = new System.Windows.Forms.CheckBox();
			this.BTSort = new System.Windows.Forms.Button();
			this.BTClear = new System.Windows.Forms.Button();
			this.GBItem = new System.Windows.Forms.GroupBox();
			this.CXIncrement = new System.Windows.Forms.CheckBox();
			this.TBInteger = new System.Windows.Forms.TextBox();
			this.RBPlusInteger = new System.Windows.Forms.RadioButton();
			this.RBPlusRandom = new System.Windows.Forms.RadioButton();
			this.BTReset = new System.Windows.Forms.Button();
			this.RBText = new System.Windows.Forms.RadioButton();
			this.RBRandom = new System.Windows.Forms.RadioButton();
			this.RBInteger = new System.Windows.Forms.RadioButton();
			this.TBItemText = new System.Windows.Forms.TextBox();
			this.BTInsert = new System.Windows.Forms.Button();
			this.BTRemove = new System.Windows.Forms.Button();
			this.BTAdd = new System.Windows.Forms.Button();
			this.TBInsert = new System.Windows.Forms.TextBox();
			this.TBRemove = new System.Windows.Forms.TextBox();
			this.BTClearLog = new System.Windows.Forms.Button();
			this.CXReverse = new System.Windows.Forms.CheckBox();
			this.GBPeekBufferIndex = new System.Windows.Forms.GroupBox();
			this.RBIndex = new System.Windows.Forms.RadioButton();
			this.RBPeekBuffer = new System.Windows.Forms.RadioButton();
			this.BTAbout = new System.Windows.Forms.Button();
			this.LATimeout = new System.Windows.Forms.Label();
			this.BTLicense = new System.Windows.Forms.Button();
			this.LAVendor = new System.Windows.Forms.Label();
			this.GBStatus.SuspendLayout();
			this.GBItem.SuspendLayout();
			this.GBPeekBufferIndex.SuspendLayout();
			this.SuspendLayout();
			// 
			// BTPushFront
			// 
			this.BTPushFront.Location = new System.Drawing.Point(176, 8);
			this.BTPushFront.Name = "BTPushFront";
			this.BTPushFront.Size = new System.Drawing.Size(80, 23);
			this.BTPushFront.TabIndex = 7;
			this.BTPushFront.Text = "Push Front";
			this.BTPushFront.UseVisualStyleBackColor = true;
			this.BTPushFront.Click += new System.EventHandler(this.BTPushFront_Click);
			// 
			// RTLog
			// 
			this.RTLog.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.RTLog.BackColor = System.Drawing.SystemColors.Window;
			this.RTLog.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RTLog.Location = new System.Drawing.Point(8, 136);
			this.RTLog.Name = "RTLog";
			this.RTLog.ReadOnly = true;
			this.RTLog.Size = new System.Drawing.Size(576, 392);
			this.RTLog.TabIndex = 17;
			this.RTLog.TabStop = false;
			this.RTLog.Text = "";
			this.RTLog.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.RTLog_LinkClicked);
			// 
			// TIMain
			// 
			this.TIMain.Enabled = true;
			this.TIMain.Tick += new System.EventHandler(this.TIMain_Tick);
			// 
			// BTPopFront
			// 
			this.BTPopFront.Location = new System.Drawing.Point(264, 8);
			this.BTPopFront.Name = "BTPopFront";
			this.BTPopFront.Size = new System.Drawing.Size(80, 23);
			this.BTPopFront.TabIndex = 8;
			this.BTPopFront.Text = "Pop Front";
			this.BTPopFront.UseVisualStyleBackColor = true;
			this.BTPopFront.Click += new System.EventHandler(this.BTPopFront_Click);
			// 
			// BTPushBack
			// 
			this.BTPushBack.Location = new System.Drawing.Point(176, 40);
			this.BTPushBack.Name = "BTPushBack";
			this.BTPushBack.Size = new System.Drawing.Size(80, 23);
			this.BTPushBack.TabIndex = 9;
			this.BTPushBack.Text = "Push Back";
			this.BTPushBack.UseVisualStyleBackColor = true;
			this.BTPushBack.Click += new System.EventHandler(this.BTPushBack_Click);
			// 
			// BTPopBack
			// 
			this.BTPopBack.Location = new System.Drawing.Point(264, 40);
			this.BTPopBack.Name = "BTPopBack";
			this.BTPopBack.Size = new System.Drawing.Size(80, 23);
			this.BTPopBack.TabIndex = 10;
			this.BTPopBack.Text = "Pop Back";
			this.BTPopBack.UseVisualStyleBackColor = true;
			this.BTPopBack.Click += new System.EventHandler(this.BTPopBack_Click);
			// 
			// RTPeekBuffer
			// 
			this.RTPeekBuffer.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right);
			this.RTPeekBuffer.BackColor = System.Drawing.SystemColors.Window;
			this.RTPeekBuffer.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.RTPeekBuffer.Location = new System.Drawing.Point(592, 168);
			this.RTPeekBuffer.Name = "RTPeekBuffer";
			this.RTPeekBuffer.ReadOnly = true;
			this.RTPeekBuffer.Size = new System.Drawing.Size(192, 360);
			this.RTPeekBuffer.TabIndex = 19;
			this.RTPeekBuffer.TabStop = false;
			this.RTPeekBuffer.Text = "";
			this.RTPeekBuffer.WordWrap = false;
			// 
			// BTSetSize
			// 
			this.BTSetSize.Location = new System.Drawing.Point(8, 8);
			this.BTSetSize.Name = "BTSetSize";
			this.BTSetSize.Size = new System.Drawing.Size(80, 23);
			this.BTSetSize.TabIndex = 0;
			this.BTSetSize.Text = "Set Size";
			this.BTSetSize.UseVisualStyleBackColor = true;
			this.BTSetSize.Click += new System.EventHandler(this.BTSetSize_Click);
			// 
			// TBSize
			// 
			this.TBSize.Location = new System.Drawing.Point(96, 9);
			this.TBSize.Name = "TBSize";
			this.TBSize.Size = new System.Drawing.Size(48, 20);
			this.TBSize.TabIndex = 1;
			// 
			// GBStatus
			// 
			this.GBStatus.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.GBStatus.Controls.Add(this.TBCount);
			this.GBStatus.Controls.Add(this.LACount);
			this.GBStatus.Controls.Add(this.CXFull);
			this.GBStatus.Controls.Add(this.CXEmpty);
			this.GBStatus.Controls.Add(this.CXOverflow);
			this.GBStatus.Location = new System.Drawing.Point(592, 24);
			this.GBStatus.Name = "GBStatus";
			this.GBStatus.Size = new System.Drawing.Size(192, 104);
			this.GBStatus.TabIndex = 16;
			this.GBStatus.TabStop = false;
			this.GBStatus.Text = " Status ";
			// 
			// TBCount
			// 
			this.TBCount.Location = new System.Drawing.Point(104, 56);
			this.TBCount.Name = "TBCount";
			this.TBCount.ReadOnly = true;
			this.TBCount.Size = new System.Drawing.Size(64, 20);
			this.TBCount.TabIndex = 4;
			this.TBCount.TabStop = false;
			// 
			// LACount
			// 
			this.LACount.Location = new System.Drawing.Point(104, 32);
			this.LACount.Name = "LACount";
			this.LACount.Size = new System.Drawing.Size(64, 20);
			this.LACount.TabIndex = 3;
			this.LACount.Text = "Count";
			this.LACount.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// CXFull
			// 
			this.CXFull.AutoCheck = false;
			this.CXFull.AutoSize = true;
			this.CXFull.Location = new System.Drawing.Point(24, 72);
			this.CXFull.Name = "CXFull";
			this.CXFull.Size = new System.Drawing.Size(42, 17);
			this.CXFull.TabIndex = 2;
			this.CXFull.TabStop = false;
			this.CXFull.Text = "Full";
			this.CXFull.UseVisualStyleBackColor = true;
			// 
			// CXEmpty
			// 
			this.CXEmpty.AutoCheck = false;
			this.CXEmpty.AutoSize = true;
			this.CXEmpty.Location = new System.Drawing.Point(24, 48);
			this.CXEmpty.Name = "CXEmpty";
			this.CXEmpty.Size = new System.Drawing.Size(55, 17);
			this.CXEmpty.TabIndex = 1;
			this.CXEmpty.TabStop = false;
			this.CXEmpty.Text = "Empty";
			this.CXEmpty.UseVisualStyleBackColor = true;
			// 
			// CXOverflow
			// 
			this.CXOverflow.AutoCheck = false;
			this.CXOverflow.AutoSize = true;
			this.CXOverflow.Location = new System.Drawing.Point(24, 24);
			this.CXOverflow.Name = "CXOverflow";
			this.CXOverflow.Size = new System.Drawing.Size(68, 17);
			this.CXOverflow.TabIndex = 0;
			this.CXOverflow.TabStop = false;
			this.CXOverflow.Text = "Overflow";
			this.CXOverflow.UseVisualStyleBackColor = true;
			// 
			// CXSilentOverflow
			// 
			this.CXSilentOverflow.AutoSize = true;
			this.CXSilentOverflow.Location = new System.Drawing.Point(16, 43);
			this.CXSilentOverflow.Name = "CXSilentOverflow";
			this.CXSilentOverflow.Size = new System.Drawing.Size(97, 17);
			this.CXSilentOverflow.TabIndex = 2;
			this.CXSilentOverflow.Text = "Silent Overflow";
			this.CXSilentOverflow.UseVisualStyleBackColor = true;
			this.CXSilentOverflow.CheckedChanged += new System.EventHandler(this.CXSilentOverflow_CheckedChanged);
			// 
			// BTSort
			// 
			this.BTSort.Location = new System.Drawing.Point(264, 104);
			this.BTSort.Name = "BTSort";
			this.BTSort.Size = new System.Drawing.Size(80, 23);
			this.BTSort.TabIndex = 14;
			this.BTSort.Text = "Sort";
			this.BTSort.UseVisualStyleBackColor = true;
			this.BTSort.Click += new System.EventHandler(this.BTSort_Click);
			// 
			// BTClear
			// 
			this.BTClear.Location = new System.Drawing.Point(176, 72);
			this.BTClear.Name = "BTClear";
			this.BTClear.Size = new System.Drawing.Size(80, 23);
			this.BTClear.TabIndex = 11;
			this.BTClear.Text = "Clear";
			this.BTClear.UseVisualStyleBackColor = true;
			this.BTClear.Click += new System.EventHandler(this.BTClear_Click);
			// 
			// GBItem
			// 
			this.GBItem.Controls.Add(this.CXIncrement);
			this.GBItem.Controls.Add(this.TBInteger);
			this.GBItem.Controls.Add(this.RBPlusInteger);
			this.GBItem.Controls.Add(this.RBPlusRandom);
			this.GBItem.Controls.Add(this.BTReset);
			this.GBItem.Controls.Add(this.RBText);
			this.GBItem.Controls.Add(this.RBRandom);
			this.GBItem.Controls.Add(this.RBInteger);
			this.GBItem.Controls.Add(this.TBItemText);
			this.GBItem.Location = new System.Drawing.Point(352, 0);
			this.GBItem.Name = "GBItem";
			this.GBItem.Size = new System.Drawing.Size(232, 128);
			this.GBItem.TabIndex = 15;
			this.GBItem.TabStop = false;
			// 
			// CXIncrement
			// 
			this.CXIncrement.AutoSize = true;
			this.CXIncrement.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CXIncrement.Checked = true;
			this.CXIncrement.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CXIncrement.Location = new System.Drawing.Point(72, 46);
			this.CXIncrement.Name = "CXIncrement";
			this.CXIncrement.Size = new System.Drawing.Size(73, 17);
			this.CXIncrement.TabIndex = 3;
			this.CXIncrement.Text = "Increment";
			this.CXIncrement.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CXIncrement.UseVisualStyleBackColor = true;
			// 
			// TBInteger
			// 
			this.TBInteger.Location = new System.Drawing.Point(152, 14);
			this.TBInteger.Name = "TBInteger";
			this.TBInteger.Size = new System.Drawing.Size(64, 20);
			this.TBInteger.TabIndex = 2;
			// 
			// RBPlusInteger
			// 
			this.RBPlusInteger.AutoSize = true;
			this.RBPlusInteger.Location = new System.Drawing.Point(152, 72);
			this.RBPlusInteger.Name = "RBPlusInteger";
			this.RBPlusInteger.Size = new System.Drawing.Size(67, 17);
			this.RBPlusInteger.TabIndex = 7;
			this.RBPlusInteger.TabStop = true;
			this.RBPlusInteger.Text = "+ Integer";
			this.RBPlusInteger.UseVisualStyleBackColor = true;
			// 
			// RBPlusRandom
			// 
			this.RBPlusRandom.AutoSize = true;
			this.RBPlusRandom.Location = new System.Drawing.Point(72, 72);
			this.RBPlusRandom.Name = "RBPlusRandom";
			this.RBPlusRandom.Size = new System.Drawing.Size(74, 17);
			this.RBPlusRandom.TabIndex = 6;
			this.RBPlusRandom.TabStop = true;
			this.RBPlusRandom.Text = "+ Random";
			this.RBPlusRandom.UseVisualStyleBackColor = true;
			// 
			// BTReset
			// 
			this.BTReset.Location = new System.Drawing.Point(152, 40);
			this.BTReset.Name = "BTReset";
			this.BTReset.Size = new System.Drawing.Size(64, 24);
			this.BTReset.TabIndex = 4;
			this.BTReset.Text = "Reset";
			this.BTReset.UseVisualStyleBackColor = true;
			this.BTReset.Click += new System.EventHandler(this.BTReset_Click);
			// 
			// RBText
			// 
			this.RBText.AutoSize = true;
			this.RBText.Location = new System.Drawing.Point(16, 72);
			this.RBText.Name = "RBText";
			this.RBText.Size = new System.Drawing.Size(46, 17);
			this.RBText.TabIndex = 5;
			this.RBText.Text = "Text";
			this.RBText.UseVisualStyleBackColor = true;
			// 
			// RBRandom
			// 
			this.RBRandom.AutoSize = true;
			this.RBRandom.Checked = true;
			this.RBRandom.Location = new System.Drawing.Point(16, 16);
			this.RBRandom.Name = "RBRandom";
			this.RBRandom.Size = new System.Drawing.Size(65, 17);
			this.RBRandom.TabIndex = 0;
			this.RBRandom.TabStop = true;
			this.RBRandom.Text = "Random";
			this.RBRandom.UseVisualStyleBackColor = true;
			// 
			// RBInteger
			// 
			this.RBInteger.AutoSize = true;
			this.RBInteger.Location = new System.Drawing.Point(88, 16);
			this.RBInteger.Name = "RBInteger";
			this.RBInteger.Size = new System.Drawing.Size(58, 17);
			this.RBInteger.TabIndex = 1;
			this.RBInteger.Text = "Integer";
			this.RBInteger.UseVisualStyleBackColor = true;
			// 
			// TBItemText
			// 
			this.TBItemText.Location = new System.Drawing.Point(16, 96);
			this.TBItemText.Name = "TBItemText";
			this.TBItemText.Size = new System.Drawing.Size(200, 20);
			this.TBItemText.TabIndex = 8;
			this.TBItemText.Text = "Data";
			// 
			// BTInsert
			// 
			this.BTInsert.Location = new System.Drawing.Point(8, 72);
			this.BTInsert.Name = "BTInsert";
			this.BTInsert.Size = new System.Drawing.Size(80, 23);
			this.BTInsert.TabIndex = 3;
			this.BTInsert.Text = "Insert At";
			this.BTInsert.UseVisualStyleBackColor = true;
			this.BTInsert.Click += new System.EventHandler(this.BTInsert_Click);
			// 
			// BTRemove
			// 
			this.BTRemove.Location = new System.Drawing.Point(8, 104);
			this.BTRemove.Name = "BTRemove";
			this.BTRemove.Size = new System.Drawing.Size(80, 23);
			this.BTRemove.TabIndex = 5;
			this.BTRemove.Text = "Remove At";
			this.BTRemove.UseVisualStyleBackColor = true;
			this.BTRemove.Click += new System.EventHandler(this.BTRemove_Click);
			// 
			// BTAdd
			// 
			this.BTAdd.Location = new System.Drawing.Point(264, 72);
			this.BTAdd.Name = "BTAdd";
			this.BTAdd.Size = new System.Drawing.Size(80, 23);
			this.BTAdd.TabIndex = 12;
			this.BTAdd.Text = "Add";
			this.BTAdd.UseVisualStyleBackColor = true;
			this.BTAdd.Click += new System.EventHandler(this.BTAdd_Click);
			// 
			// TBInsert
			// 
			this.TBInsert.Location = new System.Drawing.Point(96, 73);
			this.TBInsert.Name = "TBInsert";
			this.TBInsert.Size = new System.Drawing.Size(48, 20);
			this.TBInsert.TabIndex = 4;
			// 
			// TBRemove
			// 
			this.TBRemove.Location = new System.Drawing.Point(96, 105);
			this.TBRemove.Name = "TBRemove";
			this.TBRemove.Size = new System.Drawing.Size(48, 20);
			this.TBRemove.TabIndex = 6;
			// 
			// BTClearLog
			// 
			this.BTClearLog.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.BTClearLog.Location = new System.Drawing.Point(8, 536);
			this.BTClearLog.Name = "BTClearLog";
			this.BTClearLog.Size = new System.Drawing.Size(104, 23);
			this.BTClearLog.TabIndex = 20;
			this.BTClearLog.Text = "Clear Log";
			this.BTClearLog.UseVisualStyleBackColor = true;
			this.BTClearLog.Click += new System.EventHandler(this.BTClearLog_Click);
			// 
			// CXReverse
			// 
			this.CXReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CXReverse.Location = new System.Drawing.Point(176, 104);
			this.CXReverse.Name = "CXReverse";
			this.CXReverse.Size = new System.Drawing.Size(80, 24);
			this.CXReverse.TabIndex = 13;
			this.CXReverse.Text = "Reverse";
			this.CXReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CXReverse.UseVisualStyleBackColor = true;
			// 
			// GBPeekBufferIndex
			// 
			this.GBPeekBufferIndex.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.GBPeekBufferIndex.Controls.Add(this.RBIndex);
			this.GBPeekBufferIndex.Controls.Add(this.RBPeekBuffer);
			this.GBPeekBufferIndex.Location = new System.Drawing.Point(592, 128);
			this.GBPeekBufferIndex.Name = "GBPeekBufferIndex";
			this.GBPeekBufferIndex.Size = new System.Drawing.Size(192, 32);
			this.GBPeekBufferIndex.TabIndex = 18;
			this.GBPeekBufferIndex.TabStop = false;
			// 
			// RBIndex
			// 
			this.RBIndex.AutoSize = true;
			this.RBIndex.Checked = true;
			this.RBIndex.Location = new System.Drawing.Point(104, 11);
			this.RBIndex.Name = "RBIndex";
			this.RBIndex.Size = new System.Drawing.Size(51, 17);
			this.RBIndex.TabIndex = 1;
			this.RBIndex.TabStop = true;
			this.RBIndex.Text = "Index";
			this.RBIndex.UseVisualStyleBackColor = true;
			this.RBIndex.CheckedChanged += new System.EventHandler(this.RBIndex_CheckedChanged);
			// 
			// RBPeekBuffer
			// 
			this.RBPeekBuffer.AutoSize = true;
			this.RBPeekBuffer.Location = new System.Drawing.Point(16, 11);
			this.RBPeekBuffer.Name = "RBPeekBuffer";
			this.RBPeekBuffer.Size = new System.Drawing.Size(81, 17);
			this.RBPeekBuffer.TabIndex = 0;
			this.RBPeekBuffer.Text = "Peek Buffer";
			this.RBPeekBuffer.UseVisualStyleBackColor = true;
			this.RBPeekBuffer.CheckedChanged += new System.EventHandler(this.RBPeekBuffer_CheckedChanged);
			// 
			// BTAbout
			// 
			this.BTAbout.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.BTAbout.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BTAbout.Location = new System.Drawing.Point(120, 536);
			this.BTAbout.Name = "BTAbout";
			this.BTAbout.Size = new System.Drawing.Size(104, 23);
			this.BTAbout.TabIndex = 21;
			this.BTAbout.Text = "About / Buy";
			this.BTAbout.UseVisualStyleBackColor = true;
			this.BTAbout.Click += new System.EventHandler(this.BTAbout_Click);
			// 
			// LATimeout
			// 
			this.LATimeout.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.LATimeout.Location = new System.Drawing.Point(592, 0);
			this.LATimeout.Name = "LATimeout";
			this.LATimeout.Size = new System.Drawing.Size(192, 23);
			this.LATimeout.TabIndex = 22;
			this.LATimeout.Text = ": Timeout";
			this.LATimeout.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// BTLicense
			// 
			this.BTLicense.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.BTLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BTLicense.Location = new System.Drawing.Point(232, 536);
			this.BTLicense.Name = "BTLicense";
			this.BTLicense.Size = new System.Drawing.Size(88, 23);
			this.BTLicense.TabIndex = 22;
			this.BTLicense.Text = "License";
			this.BTLicense.UseVisualStyleBackColor = true;
			this.BTLicense.Click += new System.EventHandler(this.BTLicense_Click);
			// 
			// LAVendor
			// 
			this.LAVendor.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.LAVendor.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LAVendor.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LAVendor.ForeColor = System.Drawing.Color.Blue;
			this.LAVendor.Location = new System.Drawing.Point(448, 536);
			this.LAVendor.Margin = new System.Windows.Forms.Padding(0);
			this.LAVendor.Name = "LAVendor";
			this.LAVendor.Size = new System.Drawing.Size(336, 23);
			this.LAVendor.TabIndex = 23;
			this.LAVendor.Text = "http://www.vendor.example";
			this.LAVendor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.LAVendor.Click += new System.EventHandler(this.LAVendor_Click);
			// 
			// FrmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.LAVendor);
			this.Controls.Add(this.BTLicense);
			this.Controls.Add(this.LATimeout);
			this.Controls.Add(this.BTAbout);
			this.Controls.Add(this.GBPeekBufferIndex);
			this.Controls.Add(this.CXReverse);
			this.Controls.Add(this.BTClearLog);
			this.Controls.Add(this.TBRemove);
			this.Controls.Add(this.TBInsert);
			this.Controls.Add(this.BTAdd);
			this.Controls.Add(this.BTRemove);
			this.Controls.Add(this.BTInsert);
			this.Controls.Add(this.GBItem);
			this.Controls.Add(this.BTClear);
			this.Controls.Add(this.BTSort);
			this.Controls.Add(this.CXSilentOverflow);
			this.Controls.Add(this.GBStatus);
			this.Controls.Add(this.TBSize);
			this.Controls.Add(this.BTSetSize);
			this.Controls.Add(this.RTPeekBuffer);
			this.Controls.Add(this.BTPopBack);
			this.Controls.Add(this.BTPushBack);
			this.Controls.Add(this.BTPopFront);
			this.Controls.Add(this.RTLog);
			this.Controls.Add(this.BTPushFront);
			this.MinimumSize = new System.Drawing.Size(800, 600);
			this.Name = "FrmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SELVARO.Collections : Standard & Generic RingBuffer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.GBStatus.ResumeLayout(false);
			this.GBStatus.PerformLayout();
			this.GBItem.ResumeLayout(false);
			this.GBItem.PerformLayout();
			this.GBPeekBufferIndex.ResumeLayout(false);
			this.GBPeekBufferIndex.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
