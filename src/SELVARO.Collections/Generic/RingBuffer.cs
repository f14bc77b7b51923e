using System ;
using System.Collections ;
using System.Collections.Generic ;

namespace SELVARO.Collections.Generic
{
	/// <summary>
	/// Items occupy buffer from back up to just before nextfront, wrapping past the array end, and
	/// logical index 0 is at back. Since back equals nextfront both when empty and when full, the
	/// empty flag tells the two apart.
	/// </summary>
	public class RingBuffer<T> : RingBufferBase, IList<T>
	{
        /// <summary>
        /// Decided from the static type T, so items stored under a T that does not implement
        /// IDisposable are never disposed here, whatever their runtime type.
        /// </summary>
        bool disposable = typeof(IDisposable).IsAssignableFrom(typeof(T)) ;
        T[]  buffer     = null ;

		// this method is implemented only for implicit copying,
		// for increased performance use overloaded .CopyTo(Array, int) method
		//
		protected internal override Array GetBuffer()
		{
			// Raw array in slot order, not logical order; slots outside the live range hold
			// default(T).
			return buffer ;
		}

		private int RealIndex(int index)
		{
			// Example: length 8, back 6, index 3 gives (3 + 6) % 8 = 1.
			return (index + back) % buffer.Length ;
		}

		private T GetIndexT(int index)
		{
            return buffer[RealIndex(index)] ;
		}

		private void SwapT(int indexA, int indexB)
		{   indexA = RealIndex(indexA) ;
			indexB = RealIndex(indexB) ;

			T temp = buffer[indexA] ;
			
			buffer[indexA] = buffer[indexB] ;
			buffer[indexB] = temp ;
		}

		/// <summary>
		/// Hoare partition with the first item as pivot. A null or non-IComparable item makes the
		/// cast yield null, and the resulting exception surfaces as CannotSort, possibly after some
		/// items were already swapped.
		/// </summary>
		private void QuickSort(int begin, int end, bool reverse)
		{   try
			{   if (begin < end)
				{   T pivot = GetIndexT(begin);
					int L = begin - 1 ;
					int R = end + 1 ;

					for (;;)
					{
						if (reverse)
						{
							while ((GetIndexT(++L) as IComparable).CompareTo(pivot) > 0);
							while ((GetIndexT(--R) as IComparable).CompareTo(pivot) < 0);
						}
						else
						{	
							while ((GetIndexT(++L) as IComparable).CompareTo(pivot) < 0);
							while ((GetIndexT(--R) as IComparable).CompareTo(pivot) > 0);
						}
	
						if (L >= R) break;
	
						SwapT(L, R);
					}
	
					QuickSort(begin, R, reverse);
					QuickSort(R + 1, end, reverse);
				}
			}
			catch
			{   throw new CannotSort("RingBuffer not sortable") ; }
		}

		// Size can be set before any items are added to the collection or after
		// the collection has been destroyed using .Clear()
		//
		public int Size
		{   get
            {   if (disposed)
					throw new Disposed("Already disposed") ;
					
				return buffer.Length ;
            }
            set
            {
				if (disposed)
					throw new Disposed("Already disposed") ;

		        if (value < MIN_RINGBUFFER_SIZE)
		            throw new InvalidSize("Minimum size of " + MIN_RINGBUFFER_SIZE.ToString()) ;

		        if (value > MAX_RINGBUFFER_SIZE)
		            throw new InvalidSize("Maximum size of " + MAX_RINGBUFFER_SIZE.ToString()) ;

                // only initialize desired buffer size just before use
                //
				if (buffer == null)
				{   try
					{
						buffer = new T[value];
		
						// no additional values required for empty collection
					}
					catch
					{	// shouldn't really happen, but happens if there's no memory available
						throw new CannotCreate("Cannot create data buffer") ;
					}
				}
				else
				{	// different size : resize buffer
					try
					{	if (value > buffer.Length)
						{	// increase
							// (same procedure as reducing in case of a wraparound buffer)
							int oldlength = buffer.Length ;
							Array.Resize(ref buffer, value) ;

							// A full buffer with back == nextfront takes the wrapped path too.
							// Example: old length 4, back 2 (items in slots 2, 3, 0, 1), grown to
							// 6: count 2, free 2, slots 3 and 2 move to 5 and 4, back becomes 4,
							// nextfront stays 2. Copying from the highest slot down keeps sources
							// intact when count exceeds free.
							if (!empty)
							{	if (back < nextfront)
								{	// values between front and back can remain the same
									//
									// values before front remain the same
								}
								else
								{	// wraparound back/front
									// any nextfront can stay the same
									// only back valued values needs to be shifted now

									// amount to move back start
									int count = oldlength - back ;

									// amount of free space in buffer
									int free  = buffer.Length - oldlength ;
									
									// largest buffer index to process
									int index = buffer.Length - 1 ;
									
									// process in reverse order
									while (index >= buffer.Length - count)
									{   buffer[index] = buffer[index - free];
										buffer[index - free] = default(T);
										index--;
									}
									
									// new back buffer index
									back = buffer.Length - count ;
								}
							}
						}
						else
						{	if (value < buffer.Length)
							{	// decrease
								// (same procedure as increasing in case of a wraparound buffer)

								if (Count > value)
								{   // get rid of values not fitting in new buffer
									// Items are dropped from back, logical index 0, until Count
									// fits; each is disposed when T is disposable, and Dispose
									// errors are ignored.
									while (Count > value)
									{   T returned = PopBack() ;
										if (disposable)
											try
											{	(returned as IDisposable).Dispose() ;
											}
											catch
											{}
									}
								}

								// After trimming, Count is at most value, which is below the
								// current length, so a non-empty buffer cannot be full here and
								// back never equals nextfront.
								if (!empty)
								{   if (back >= nextfront)
									{	if (back > nextfront)
										{   // wraparound back/front
											// values before front remain the same,
											// back valued values are shifted towards the new buffer end

											int shift = buffer.Length - value ;

											// Example: length 8, back 6, nextfront 2, shrunk to 5:
											// shift 3 moves slots 6 and 7 to 3 and 4, back becomes
											// 3, and slots 0 and 1 stay.
											for (int index = back ; index < buffer.Length ; index++)
											{   buffer[index - shift] = buffer[index] ;
												buffer[index] = default(T) ;
											}

											// new back buffer index
											back -= shift ;
										}
									}
									else
									{	if (back > 0)
										{   // collapse values so that values start at buffer index 0
											// front values remain at end, free space in between

											for (int index = 0 ; index < Count ; index++)
											{   int real = RealIndex(index) ;
												// With back > 0 and no wrap, each source lies ahead
												// of its target, so the forward copy never reads an
												// overwritten slot. Afterwards a buffer filled
												// exactly to the new size gets nextfront 0.
												buffer[index] = buffer[real] ;
												buffer[real] = default(T) ;
											}
										}

										// first buffer index past ring end
										nextfront = Count % value ;
										
										// first buffer index
										back = 0 ;
									}
								}
								else
								{	back = 0 ;
									nextfront = 0 ;
								}

								// Truncation drops only empty slots, since every item now sits
								// below value.
								Array.Resize(ref buffer, value) ;
							}
						}
					}
					catch
					{	Clear() ;
						// Any failure clears the buffer, disposing disposable items, before
						// CannotResize is raised.
						throw new CannotResize("Cannot resize data buffer") ;
					}
				}
            }
        }

		// .Sort() does not throw OutOfBound
		public void Sort()
		{
			if (disposed)
				throw new Disposed("Already disposed") ;

			// On an empty buffer end is -1, so nothing happens.
			QuickSort(0, Count - 1, false) ;
		}
		
		public void ReverseSort()
		{
			if (disposed)
				throw new Disposed("Already disposed") ;

			QuickSort(0, Count - 1, true) ;
		}

		// default .PeekFront() behaviour, same methods/properties as IList
		//
		public T PeekFront()
		{
			if (disposed)
				throw new Disposed("Already disposed") ;

			// On an empty buffer the index is -1 and the indexer throws OutOfBound.
			return this[Count - 1] ;
		}
		
		public void PushFront(T value)
		{   if (disposed)
				throw new Disposed("Already disposed") ;
			CheckDemoTimeout() ;

			// With silent overflow the item at back is dropped and disposed when T is disposable;
			// otherwise Overflow is thrown and nothing changes.
			if (!empty)
				if (nextfront == back)
					if (silentoverflow)
					{   // destroy lowest priority data
						// - standard : lowest buffer index
						// - generic  : lowest priority

						T returned = PopBack() ;
						// you may want to destroy (or cleanup) returned instances HERE
						if (disposable)
							try
							{	(returned as IDisposable).Dispose() ;
							}
							catch
							{}

						// overflow stays set until a later pop or removal resets it.
						overflow = true ;
					}
					else
						throw new Overflow("Buffer full") ;

			// class stored in buffer is created/handled elsewhere
			buffer[nextfront] = value;
			
			nextfront = (nextfront + 1) % buffer.Length ;
			empty = false ;
		}

		public T PopFront()
		{
			if (disposed)
				throw new Disposed("Already disposed") ;

			if (empty)
				throw new Empty("Buffer empty") ;
				
			// Adding buffer.Length keeps the result non-negative, since C# % keeps the dividend's
			// sign: nextfront 0 with length 8 gives 7.
			nextfront = (buffer.Length + (nextfront - 1)) % buffer.Length ;
			
			T temp = buffer[nextfront] ;
			// The slot is cleared so the buffer holds no reference; the popped item is not
			// disposed.
			buffer[nextfront] = default(T) ;

			empty = nextfront == back ;
            overflow = false ;
            
			// class stored in buffer is created/destroyed/handled elsewhere
			return temp ;
		}

		// default .PeekBack() behaviour, same methods/properties as IList
		//
		public T PeekBack()
		{
			if (disposed)
				throw new Disposed("Already disposed") ;

			return this[0] ;
		}
		
		public void PushBack(T value)
		{   if (disposed)
				throw new Disposed("Already disposed") ;
			CheckDemoTimeout() ;

			// Overflow here drops the front-end item, logical last, the opposite end from
			// PushFront.
			if (!empty)
				if (nextfront == back)
					if (silentoverflow)
					{   // destroy lowest priority data
						// - standard : lowest buffer index
						// - generic  : lowest priority

						T returned = PopFront() ;
						// you may want to destroy (or cleanup) returned instances HERE
						if (disposable)
							try
							{	(returned as IDisposable).Dispose() ;
							}
							catch
							{}
							
						overflow = true ;
					}
					else
						throw new Overflow("Buffer full") ;

			// back 0 with length 8 becomes 7.
			back = (buffer.Length + (back - 1)) % buffer.Length ;

			// class stored in buffer is created/handled elsewhere
			buffer[back] = value;

			empty = false ;
		}

		public T PopBack()
		{
			if (disposed)
				throw new Disposed("Already disposed") ;

			if (empty)
				throw new Empty("Buffer empty") ;
				
			T temp = buffer[back] ;
			buffer[back] = default(T) ;

			back = (back + 1) % buffer.Length ;

			empty = nextfront == back ;
            overflow = false ;
            
			// class stored in buffer is created/destroyed/handled elsewhere
			return temp ;
		}

		// IList indexed item
		//
        public bool IsFixedSize
        {   get
            {
				if (disposed)
					throw new Disposed("Already disposed") ;
				
				return false ;
			}
		}
		
        public bool IsReadOnly
        {   get
            {
				if (disposed)
					throw new Disposed("Already disposed") ;
				
				return false ;
			}
		}

		// IList generic indexed item
		public T this[int index]
		{   get
		    {   if (disposed)
					throw new Disposed("Already disposed") ;

				if (index < 0 || index >= Count)
					throw new OutOfBound("Index out of bound") ;

				return buffer[RealIndex(index)] ;
		    }
		    set
		    {	if (disposed)
					throw new Disposed("Already disposed") ;
				CheckDemoTimeout() ;

				if (index < 0 || index >= Count)
					throw new OutOfBound("Index out of bound") ;

				buffer[RealIndex(index)] = value ;
		    }
		}

		public void Add(T value)
		{   if (disposed)
				throw new Disposed("Already disposed") ;

			// Appends at the front end, so the new item gets logical index Count - 1.
			PushFront(value) ;
		}

		public override void Clear()
		{   if (disposed)
				throw new Disposed("Already disposed") ;

			// Dispose exceptions, including the one a null item causes, are swallowed.
			while (!empty)
			{
				T returned = PopBack() ;
				if (disposable)
					try
					{	(returned as IDisposable).Dispose() ;
					}
					catch
					{}
			}
		}

		public bool Contains(T value)
		{   if (disposed)
				throw new Disposed("Already disposed") ;

		    // object.Equals matches null against null.
		    IEnumerator<T> enumerator = GetEnumerator() ;
			while (enumerator.MoveNext())
				if (object.Equals(enumerator.Current, value))
					return true ;

			return false ;
		}

		public int IndexOf(T value)
		{
			if (disposed)
				throw new Disposed("Already disposed") ;

			for(int index = 0 ; index < Count ; index++)
				if (object.Equals(this[index], value))
					return index ;
			
			return -1 ;
		}

		public void Insert(int index, T value)
		{   if (disposed)
				throw new Disposed("Already disposed") ;
			CheckDemoTimeout() ;

			if (!empty)
				if (nextfront == back)
					if (silentoverflow)
					{   // destroy lowest priority data
						// - standard : lowest buffer index
						// - generic  : lowest priority

						T returned = PopBack() ;
						// you may want to destroy (or cleanup) returned instances HERE
						if (disposable)
							try
							{	(returned as IDisposable).Dispose() ;
							}
							catch
							{}

						overflow = true ;
					}
					else
						throw new Overflow("Buffer full") ;
			
			// Out-of-range positions are clamped to 0..Count rather than rejected, after any
			// overflow drop has already reduced Count.
			if (index < 0)
				index = 0 ;
				
			if (index > Count)
				index = Count ;

			// Shifts the shorter side: upper-half positions move toward nextfront, the rest toward
			// back.
			bool movefront = index >= Count / 2 ;
			index = RealIndex(index) ;

			// Position Count maps to nextfront and 0 to back, so these reuse the push methods; an
			// empty buffer always takes PushFront.
			if (index == nextfront)
				PushFront(value) ;
			else
				if (index == back)
					PushBack(value) ;
				else
					if (movefront)
					{   int oldindex ;
						// The overflow check above guarantees nextfront is an unused slot, so
						// shifting up by one loses nothing.
						for (oldindex = nextfront ; oldindex != index ; oldindex = (buffer.Length + (oldindex - 1)) % buffer.Length)
							buffer[oldindex] = buffer[(buffer.Length + (oldindex - 1)) % buffer.Length] ;

						// class stored in buffer is created/handled elsewhere
						buffer[index] = value ;

						nextfront = (nextfront + 1) % buffer.Length ;
					}
					else
					{	// rotate spot to front = back	; detach back	; attach front ; move all back
						//
						index      = (buffer.Length + (index - 1)) % buffer.Length ;
						// back and the target both step down one slot, so the new item keeps its
						// requested logical index.
						back       = (buffer.Length + (back - 1)) % buffer.Length ;

						// move stuff BACK
						int nextback ;
						for (nextback = back ; nextback != index ; nextback = (buffer.Length + (nextback + 1)) % buffer.Length)
							buffer[nextback] = buffer[(buffer.Length + (nextback + 1)) % buffer.Length] ;

						// class stored in buffer is created/handled elsewhere
						buffer[index] = value ;
					}
        }
		
		/// <summary>
		/// Only the first match is removed, and RemoveAt disposes it when T is disposable.
		/// </summary>
		public bool Remove(T value)
		{   if (disposed)
				throw new Disposed("Already disposed") ;

			int index = IndexOf(value) ;
			if (index >= 0)
			{   RemoveAt(index) ;
				return true ;
			}
			
			return false ;
		}
		
		public void RemoveAt(int index)
		{   if (disposed)
				throw new Disposed("Already disposed") ;

			// Throws ArgumentOutOfRangeException, unlike the indexer's OutOfBound.
			if (index < 0 || index >= Count)
				throw new System.ArgumentOutOfRangeException();

			// The removed item is disposed when T is disposable, errors ignored, and the gap is
			// closed from the shorter side.
			bool movefront = index >= Count / 2 ;
			index = RealIndex(index) ;

			// class stored in buffer is created/destroyed/handled elsewhere
			try
			{	if (disposable)
					(buffer[index] as IDisposable).Dispose() ;
			}
			catch
			{}
			finally
			{	buffer[index] = default(T) ;
			}
			
			if (movefront)
			{   nextfront = (buffer.Length + (nextfront - 1)) % buffer.Length ;
						
				int nextindex ;
				for (nextindex = index ; nextindex != nextfront ; nextindex = (nextindex + 1) % buffer.Length)
					buffer[nextindex] = buffer[(nextindex + 1) % buffer.Length] ;

				buffer[nextfront] = default(T) ;
			}
			else
			{	int nextback ;
				for (nextback = index ; nextback != back ; nextback = (buffer.Length + (nextback - 1)) % buffer.Length)
					buffer[nextback] = buffer[(buffer.Length + (nextback - 1)) % buffer.Length] ;

				buffer[back] = default(T) ;
				back = (back + 1) % buffer.Length ;
			}

			empty = nextfront == back ;
            overflow = false ;
		}

        public int Count
        {
            get
            {
				if (disposed)
					throw new Disposed("Already disposed") ;
					
				if (empty)
					return 0 ;

                // Example: length 8, back 6, nextfront 2 gives 2 - 6 + 8 = 4. A difference of 0 on
                // a non-empty buffer means full.
                int diff = nextfront - back ;
                
                if (diff <= 0)
                    diff += buffer.Length ;

                return diff ;
            }
        }

        public bool IsSynchronized
        {   get
            {
				if (disposed)
					throw new Disposed("Already disposed") ;
				
				return false ;
			}
		}

        public object SyncRoot
        {   get
            {
				if (disposed)
					throw new Disposed("Already disposed") ;
					
				return this ;
            }
        }
        
        public void CopyTo(T[] array, int index)
        {
			if (disposed)
				throw new Disposed("Already disposed") ;

            if (array == null)
                throw new ArgumentNullException();
                    
            if (index < 0)
                throw new ArgumentOutOfRangeException();

            // index must lie inside array even when nothing is copied.
            if (array.Rank != 1 || index >= array.Length || array.Length - index < Count)
                throw new ArgumentException();

            IEnumerator<T> enumerator = GetEnumerator() ;
            while (enumerator.MoveNext())
                array[index++] = enumerator.Current ;
        }
        
        /// <summary>
        /// As an iterator, this runs the disposed check only at the first MoveNext. Count is
        /// re-read each step, so changes during enumeration go undetected.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {   if (disposed)
                throw new Disposed("Already disposed") ;
                
			for (int index = 0 ; index < Count ; index++)
		        yield return buffer[RealIndex(index)] ;
		}
		
		/// <summary>
		/// Not an iterator, so disposal is checked at the call.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{   if (disposed)
				throw new Disposed("Already disposed") ;
				
        	return GetEnumerator() ;
		}
		
		// use the default size
		//
		public RingBuffer() : this(DEF_RINGBUFFER_SIZE)
		{
		}
		
		// use specified size
		//
		public RingBuffer(int size)
		{
            // no virtual methods to call
            //
			// no "this.MaximumBufferSize = size" possible to set size
			Size = size ;
		}
	}
}
