/*
 * Holds the index state and timeout logic shared by ring buffers, leaving element storage to
 * subclasses through GetBuffer and Clear. Subclasses keep elements from back, the oldest slot, up
 * to nextfront, the slot after the newest, wrapping modulo the array length. The empty flag tells
 * an empty buffer from a full one, since both have equal indices. Pushes, Insert and indexed
 * writes in RingBuffer call CheckDemoTimeout, which compares the clock with creation time plus
 * DemoTimeSpan. Dispose runs Clear once, then sets disposed so that guarded members throw
 * Disposed.
 */
using System ;
using System.Reflection ;
using System.Diagnostics ;

namespace SELVARO.Collections
{
	// it is not possible (or too difficult) to derive both standard and generic
	// version of RingBuffer from the same base class
	//
	public abstract class RingBufferBase : MarshalByRefObject, IDisposable
	{
		// this method is implemented only for implicit copying,
		// for increased performance use overloaded .CopyTo(Array, int) method
		//
		protected internal abstract Array GetBuffer() ;

		/// <summary>
		/// Minutes in the default DemoTimeSpan; DemoLog doubles it to 60.
		/// </summary>
		internal const int TIMEOUT_DEMO         = 30 ;
		internal const int MIN_RINGBUFFER_SIZE  = 1 ;
		internal const int MAX_RINGBUFFER_SIZE  = int.MaxValue ;
		internal const int DEF_RINGBUFFER_SIZE  = 256 ;

		/// <summary>
		/// Set when the instance is constructed, so the timeout window starts anew for every new
		/// instance.
		/// </summary>
		private DateTime FdtDemoTimeout = DateTime.Now;

        internal bool disposed  = false ;
        /// <summary>
        /// When back equals nextfront the buffer is either empty or full, and only the empty flag
        /// below tells which.
        /// </summary>
        internal int  back      = 0 ;
        internal int  nextfront = 0 ;
        internal bool empty     = true ;
        /// <summary>
        /// Set when silent overflow evicts an element; pops and RemoveAt reset it.
        /// </summary>
        internal bool overflow  = false ;
        /// <summary>
        /// When true, adding to a full buffer evicts an element from the opposite end instead of
        /// throwing Overflow.
        /// </summary>
        internal bool silentoverflow = false ;

		public abstract void Clear() ;

		internal static void Trace(string message)
		{
			System.Diagnostics.Trace.WriteLine(message);
		}

		// default demo implementation, uses static value
		//
		internal virtual bool IsDemoLog
		{
			get { return false ; }
		}

		// default demo implementation, uses static value
		//
		internal virtual TimeSpan DemoTimeSpan
		{
			get { return TimeSpan.FromMinutes(TIMEOUT_DEMO) ; }
		}

		// displays remaining demo time, hh:mm:ss
		//
		public string DemoTimeout
		{   get
		    { DateTime d = FdtDemoTimeout ;

				try
				{
					// Adding the span can exceed the DateTime range and throw; that case is
					// treated as having no timeout and reports "none".
					d += DemoTimeSpan ;
				}
				catch
				{
					d = DateTime.MaxValue;
				}

				if (d == DateTime.MaxValue)
					return "none";

				// The remaining ticks are wrapped in a DateTime only so HH:mm:ss can format them,
				// e.g. 90 seconds left prints 00:01:30; an expired span clamps to 00:00:00.
				long ticks = d.Ticks - DateTime.Now.Ticks ;
		        if (ticks < 0)
		            ticks = 0 ;
		        d = new DateTime(ticks) ;

		        return d.ToString("HH:mm:ss") ;
		    }
		}
		
		internal void CheckDemoTimeout()
		{   DateTime d = FdtDemoTimeout ;

			try
			{
				d += DemoTimeSpan ;
			}
			catch
			{
				d = DateTime.MaxValue;
			}

			// After expiry, instances whose IsDemoLog is true keep working and all others throw.
			if (DateTime.Now > d)
				if (!IsDemoLog) throw new DemoTimeout("Timeout, please RESTART application.") ;
		}

		public delegate void PeekBufferDelegate(string message) ;
		public void PeekBuffer(PeekBufferDelegate peek)
		{
			if (disposed)
				throw new Disposed("Already disposed") ;

			Array buffer = GetBuffer() ;
			if (peek != null && buffer != null)
			{
				string debug ;
				// One line per slot: > marks the next write slot when empty, B the back slot, F
				// the newest element, and B/F a slot holding the only element.
				for (int index = 0 ; index < buffer.Length ; index++)
				{
					debug = "   " ;

					if (empty)
					{   if (index == nextfront) debug = " > " ; }
					else
					{
						if (index == back) debug = " B " ;
						// The slot just before nextfront, with wraparound, holds the newest
						// element.
						if ((index + 1) % buffer.Length == nextfront) debug = " F " ;
						if (index == back && (index + 1) % buffer.Length == nextfront) debug = "B/F" ;
					}

					peek(string.Format("{0:00} : {1} : {2}", index, debug, buffer.GetValue(index))) ;
				}
				buffer = null ;
			}
		}
		
        public bool Empty
		{   get
            {
				if (disposed)
					throw new Disposed("Already disposed") ;

				return empty ;
            }
		}
        
		public bool Full
		{   get
		    {   if (empty) return false ;
		        if (disposed) throw new Disposed("Already disposed") ;
		        
		        return nextfront == back ;
		    }
		}

		public bool Overflow
		{   get
            {
				if (disposed)
					throw new Disposed("Already disposed") ;

				return overflow ;
            }
		}
        
		public bool SilentOverflow
		{   get
            {
				if (disposed)
					throw new Disposed("Already disposed") ;
					
				return silentoverflow ;
            }
            set
            {
				if (disposed)
					throw new Disposed("Already disposed") ;
					
				if (silentoverflow != value)
				{   silentoverflow = value ;
					// Switching silent overflow on discards any earlier overflow flag.
					if (silentoverflow) overflow = false ;
				}
			}
		}
		
		/// <summary>
		/// The finalizer passes false, so Clear runs only from Dispose(); the disposed flag makes
		/// repeated calls do nothing.
		/// </summary>
		void Dispose(bool disposing)
		{   if (!disposed)
            {   if (disposing) Clear() ;
                disposed = true  ;
            }
		}

		public void Dispose()
		{   Dispose(true) ;
			GC.SuppressFinalize(this) ;
		}

		public void About()
		{   Assembly assembly = Assembly.GetExecutingAssembly();
			FileVersionInfo fileversion = FileVersionInfo.GetVersionInfo(assembly.Location) ;

			Trace("===============================================================") ;
			// The wording is chosen by whether the runtime type is generic, such as RingBuffer<T>.
			if (this.GetType().IsGenericType)
				Trace(string.Format("Generic RingBuffer : Demo Version {0}", fileversion.FileVersion)) ;
			else
				Trace(string.Format("Standard RingBuffer : Demo Version {0}", fileversion.FileVersion)) ;
			Trace(".") ;
			// Shows the instance's span, for example 30 minutes by default or 60 for DemoLog.
			Trace(string.Format("RingBuffer fully functional, for {0:0} minutes.", DemoTimeSpan.TotalMinutes)) ;
			Trace(".") ;
			Trace("In demo version, each instanciated RingBuffer class will refuse") ;
			Trace("new items when timeout has been reached. An application restart") ;
			Trace("or new class instanciation is required to restore functionality") ;
			Trace("and allow for further evaluation.") ;
			Trace("===============================================================") ;
			Trace(".") ;
			Trace("Example Vendor : SELVARO.Collections Library") ;
			Trace(".") ;
			Trace("For detailed (purchase) information, please visit :") ;
			Trace(".") ;
			Trace("     http://www.vendor.example") ;
			Trace(".") ;
			Trace("Library available as : Release version") ;
			Trace("Library available as : Release version with sourcecode") ;
			Trace(".") ;
			Trace("Thank you for evaluating/buying this software") ;
			Trace(".") ;
			Trace("===============================================================") ;
		}

		~RingBufferBase()
		{   Dispose(false) ;
		}
    }
}
