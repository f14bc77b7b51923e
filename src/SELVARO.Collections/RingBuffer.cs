namespace SELVARO.Collections
{
	using System;

	//------------------------------------------
	// class RingBuffer
	// An class like ArrayList, but circular.
	//------------------------------------------
	public class RingBuffer : RingBufferBase, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
	{
		//-------------
		// member
		//-------------

		// data to store
		private object[] buffer = null;

		/// <summary>
		/// Raw array in slot order, not logical order.
		/// </summary>
		protected internal override Array GetBuffer() { return buffer; }
		/// <summary>
		/// Example: length 5, back 3, index 4 gives (4 + 3) % 5 = 2.
		/// </summary>
		private int RealIndex( int index ) { return (index + back) % buffer.Length; } // calculate index in the data buffer
		private object GetIndexObject( int index ) { return buffer.GetValue( RealIndex( index ) ); } // direct access to data buffer

		// direct indexing for QuickSort
		private void SwapObject( int indexA, int indexB ) { // exchange object

			indexA = RealIndex( indexA );
			indexB = RealIndex( indexB );

			object buf = buffer.GetValue( indexA );

			buffer.SetValue( buffer.GetValue( indexB ), indexA );
			buffer.SetValue( buf, indexB );
		}

		/// <summary>
		/// Items must implement IComparable; a null or non-comparable item makes the cast fail,
		/// surfacing as CannotSort after possibly some swaps.
		/// </summary>
		private void QuickSort( int begin, int end, bool reverse ) { // recursive quicksort routine
			try {
				if( begin < end ) {

					object pivot = GetIndexObject( begin );
					int r = begin-1, s = end+1;

					while( true ) {
						if( reverse )
							do { r++; } while( ((IComparable)GetIndexObject( r )).CompareTo( pivot ) > 0 );
						else
							do { r++; } while( ((IComparable)GetIndexObject( r )).CompareTo( pivot ) < 0 );

						if( reverse )
							do { s--; } while( ((IComparable)GetIndexObject( s )).CompareTo( pivot ) < 0 );
						else
							do { s--; } while( ((IComparable)GetIndexObject( s )).CompareTo( pivot ) > 0 );

						if( r < s ) SwapObject( r, s ); else break;
					}

					QuickSort( begin,	s,		reverse );
					QuickSort( s+1,	end,	reverse );
				}
			} catch {
				throw new CannotSort( "RingBuffer not sortable" );
			}
		}
		//-------------
		// properties
		//-------------

		// get/set internal buffer size
		// only valid when buffer size is at least 1
		public int Size {
			get {
				if( disposed ) throw new Disposed( "Already disposed" );
				return buffer.Length;
			}
			set {

				if( disposed ) throw new Disposed( "Already disposed" );
				if( value < MIN_RINGBUFFER_SIZE ) throw new InvalidSize( "Minimum size of " + MIN_RINGBUFFER_SIZE.ToString() );
				if( value > MAX_RINGBUFFER_SIZE ) throw new InvalidSize( "Maximum size of " + MAX_RINGBUFFER_SIZE.ToString() );
				if( buffer == null ) {
					try {
						buffer = new object[value];
					} catch {
						throw new CannotCreate( "Cannot create data buffer" );
					}
				} else {
					try {
						if( value > buffer.Length ) { // expand

							int oldsize = buffer.Length;
							Array.Resize<object>( ref buffer, value );

							// A full buffer with back == nextfront counts as wrapped. Example: old
							// size 4, back 2, grown to 6: rsize 2, shift 2, slots 3 and 2 move to
							// 5 and 4, back becomes 4.
							if( !empty && back >= nextfront ) { // wrapped

								int rsize = oldsize-back; 	// size of r(ight) side
								int shift = buffer.Length - oldsize; // gap size to be inserted
								int r	  = buffer.Length-1; // r(ight) pointer

								// align to the right
								while( r >= buffer.Length-rsize ) {
									// Copying from the highest slot down keeps sources intact when
									// rsize exceeds shift.
									buffer.SetValue( buffer.GetValue( r-shift ), r );
									buffer.SetValue( null, r-shift );
									r--;
								}
								back = buffer.Length - rsize;
							}
						} else if( value < buffer.Length ) { // shrink

							// Disposal follows each item's runtime type; Dispose errors are
							// ignored.
							while( Count > value ) {
								object o = PopBack();
								// if the removed object is disposable, then dispose it
								try {
									if( o is IDisposable ) {
										try { ((IDisposable)o).Dispose(); } catch { }
									}
								} finally {
									o = null;
								}
							}

							// After trimming, Count is at most value, below the current length, so
							// a non-empty buffer cannot be full here.
							if( !empty ) {
								if( back < nextfront ) { // not wrapped

									// move the data to start at 0
									if( back > 0 ) {
										for( int i=0; i < Count; i++ ) {

											int ridx = RealIndex( i );

											// Each source lies ahead of its target, so the forward
											// copy never reads an overwritten slot.
											buffer.SetValue( buffer.GetValue( ridx ), i );
											buffer.SetValue( null, ridx );
										}
									}

									// Count equal to value gives nextfront 0, meaning full.
									nextfront = Count % value;   // new nextfront
									back = 0;
								} else if( back > nextfront ) { // wrapped

									// align to the left
									int gap = buffer.Length - value;
									// Example: length 8, back 6, nextfront 2, shrunk to 5: gap 3
									// moves slots 6 and 7 to 3 and 4, back becomes 3.
									for( int i=back; i < buffer.Length; i++ ) {
										buffer.SetValue( buffer.GetValue( i ), i-gap );
										buffer.SetValue( null, i );
									}
									back -= gap;
								}
								// else back==nextfront, nothing can to do
							} else {
								back = 0;
								nextfront = 0;
							}
							// Only empty slots are truncated, since all items sit below value.
							Array.Resize<object>( ref buffer, value );
						}
						// else value==buffer.Length, nothing can to do
					} catch {
						// Any failure clears the buffer, disposing items, before CannotResize.
						Clear();
						throw new CannotResize( "Cannot resize data buffer" );
					}
				}
			}
		}

		// sort contents using QuickSort algorithm , in ascending order
		// use IComparable interface to compare, must be implemented in objects
		public void Sort() {
			if( disposed ) throw new Disposed( "Already disposed" );
			// On an empty buffer end is -1, so nothing happens.
			QuickSort( 0, Count-1, false );
		}

		// sort contents using QuickSort algorithm , in descending order
		// use IComparable interface to compare, must be implemented in objects
		public void ReverseSort() {
			if( disposed ) throw new Disposed( "Already disposed" );
			QuickSort( 0, Count-1, true );
		}

		// get next item that will be returned by calling PopFront()
		// throws an OutOfBound exception if empty
		public object PeekFront() {
			if( disposed ) throw new Disposed( "Already disposed" );
			return this[Count-1];
		}

		// insert an object to buffer from front
		// this method will throw an Overflow exception if a buffer overflows
		public void PushFront( object value ) {
			if( disposed ) throw new Disposed( "Already disposed" );

			CheckDemoTimeout();

			// With silent overflow the item at back, logical index 0, is dropped.
			if( !empty && nextfront == back ) {
				if( silentoverflow ) {

					// if buffer is overflowed and SilentOverflow == true,
					// oldest data will be discarded and overwritten by new data

					object o = PopBack();
					// if the removed object is disposable, then dispose it
					try {
						if( o is IDisposable ) {
							try { ((IDisposable)o).Dispose(); } catch { }
						}
					} finally {
						o = null;
					}
					// overflow stays set until a pop or removal resets it.
					overflow = true;
				} else throw new Overflow( "Buffer full" );
			}

			buffer.SetValue( value, nextfront );
			nextfront = (nextfront+1) % buffer.Length;
			empty = false;
		}

		// get the next object from the buffer
		// it may generates an Empty exception, if the buffer is empty
		public object PopFront() {
			if( disposed ) throw new Disposed( "Already disposed" );
			if( empty ) throw new Empty( "Buffer empty" );

			// Adding buffer.Length avoids a negative remainder: nextfront 0 with length 8 gives 7.
			nextfront = (buffer.Length + (nextfront-1)) % buffer.Length;

			object o = buffer.GetValue( nextfront );
			// The popped item is not disposed; only the slot reference is cleared.
			buffer.SetValue( null, nextfront );

			empty = (nextfront == back);
			overflow = false;

			return o;
		}

		// get next item that will be returned by calling PopBack()
		// throws an OutOfBound exception if empty
		public object PeekBack() {
			if( disposed ) throw new Disposed( "Already disposed" );
			return this[0];
		}

		// insert an object to buffer from back
		// this method will throw an Overflow exception if a buffer overflows
		public void PushBack( object value ) {
			if( disposed ) throw new Disposed( "Already disposed" );

			CheckDemoTimeout();

			// Overflow here drops the front-end item, logical last.
			if( !empty && nextfront == back ) {
				if( silentoverflow ) {

					// if buffer is overflowed and SilentOverflow == true,
					// older data will be discarded and overwritten by new data

					object o = PopFront();
					// if the removed object is disposable, then dispose it
					try {
						if( o is IDisposable ) {
							try { ((IDisposable)o).Dispose(); } catch { }
						}
					} finally {
						o = null;
					}
					overflow = true;
				} else throw new Overflow( "Buffer full" );
			}

			back = (buffer.Length + (back-1)) % buffer.Length;

			buffer.SetValue( value, back );
			empty = false;
		}

		// get the next object from the buffer
		// it may generate an Empty exception, if the buffer is empty
		public object PopBack() {
			if( disposed ) throw new Disposed( "Already disposed" );
			if( empty ) throw new Empty( "Buffer empty" );

			object o = buffer.GetValue( back );
			buffer.SetValue( null, back );

			back = (back+1) % buffer.Length;

			empty = (nextfront == back);
			overflow = false;

			return o;
		}

		//--------------------------------
		// methods, properties for interface IList
		//--------------------------------

		public bool IsFixedSize {
			get {
				if( disposed ) throw new Disposed( "Already disposed" );
				return false;
			}
		}

		public bool IsReadOnly {
			get {
				if( disposed ) throw new Disposed( "Already disposed" );
				return false;
			}
		}

		public object this[int index] {
			get {
				if( disposed ) throw new Disposed( "Already disposed" );
				if( index < 0 || index >= Count ) throw new OutOfBound( "Index out of bound" );
				return buffer.GetValue( RealIndex( index ) );
			}
			set {
				if( disposed ) throw new Disposed( "Already disposed" );

				CheckDemoTimeout();

				if( index < 0 || index >= Count ) throw new OutOfBound( "Index out of bound" );
				buffer.SetValue( value, RealIndex( index ) );
			}
		}

		// insert an object to the buffer. returns its position
		// must be overloaded to avoid type unsafety
		public int Add( object value ) {
			if( disposed ) throw new Disposed( "Already disposed" );
			// Count - 1 is the new item's index even after silent overflow dropped one.
			PushFront( value );
			return Count-1;
		}

		// clear the buffer contents
		public override void Clear() {

			if( disposed ) throw new Disposed( "Already disposed" );

			// Items whose runtime type is IDisposable are disposed; errors are ignored.
			while( !empty ) {
				object o = PopBack();
				// if the removed object is disposable, then dispose it
				try {
					if( o is IDisposable ) {
						try { ((IDisposable)o).Dispose(); } catch { }
					}
				} finally {
					o = null;
				}
			}
		}

		// check weather the given object is in the buffer
		public bool Contains( object value ) {
			if( disposed ) throw new Disposed( "Already disposed" );

			foreach( object item in this ) {
				if( object.Equals( item, value ) ) return true;
			}

			return false;
		}

		// seek an object and return its index. if not found, returns -1
		public int IndexOf( object value ) {
			if( disposed ) throw new Disposed( "Already disposed" );
			for( int i=0; i < Count; i++ )
				if( object.Equals( this[i], value ) ) return i;
			return -1;
		}

		// insert an object at the given position
		// this method is not recommended, because it needs overmuch time.
		// if overflow occurs in PushFront or PushBack, then oldest data will be lost
		public void Insert( int index, object value ) {
			if( disposed ) throw new Disposed( "Already disposed" );

			CheckDemoTimeout();

			if( !empty && nextfront == back ) {
				if( silentoverflow ) {

					// if buffer is overflowed and SilentOverflow == true,
					// oldest data will be discarded and overwritten by new data

					object o = PopBack();
					// if the removed object is disposable, then dispose it
					try {
						if( o is IDisposable ) {
							try { ((IDisposable)o).Dispose(); } catch { }
						}
					} finally {
						o = null;
					}
					overflow = true;
				} else throw new Overflow( "Buffer full" );
			}

			// Clamped after any overflow drop, so Count is already reduced.
			if( index < 0 ) index = 0;
			if( index > Count ) index = Count;

			bool movefront = index >= Count/2;

			index = RealIndex( index );

			// Position Count maps to nextfront and 0 to back; an empty buffer always takes
			// PushFront.
			if( index == nextfront ) {
				PushFront( value );
			} else if( index == back ) {
				PushBack( value );
			} else if( movefront ) {
				int i = nextfront;
				// nextfront is free thanks to the overflow check above.
				while( i != index ) {
					int idx = (buffer.Length + (i-1)) % buffer.Length;
					buffer.SetValue( buffer.GetValue(idx), i );
					i = idx;
				}
				buffer.SetValue( value, index );

				nextfront = (nextfront+1) % buffer.Length;
			} else {
				// back and the target both step down, so the new item keeps its logical index.
				index = (buffer.Length + (index-1)) % buffer.Length;
				back  = (buffer.Length + (back-1)) % buffer.Length;

				int i = back;
				while( i != index ) {
					int idx = (buffer.Length + (i+1)) % buffer.Length;
					buffer.SetValue( buffer.GetValue(idx), i );
					i = idx;
				}
				buffer.SetValue( value, index );
			}
		}

		// removes given object from the buffer, if it is found
		public void Remove( object value ) {
			if( disposed ) throw new Disposed( "Already disposed" );

			int index = IndexOf( value );

			// Not found is silent; a found item is disposed by RemoveAt.
			if( index >= 0 ) RemoveAt( index );
		}

		// removes at the given index
		public void RemoveAt( int index ) {
			if( disposed ) throw new Disposed( "Already disposed" );
			// Throws ArgumentOutOfRangeException, unlike the indexer's OutOfBound.
			if( index < 0 || index >= Count ) throw new ArgumentOutOfRangeException();

			bool movefront = index >= Count/2;

			index = RealIndex( index );

			try {
				if( buffer[index] is IDisposable ) {
					try { ((IDisposable)buffer[index]).Dispose(); } catch { }
				}
			} finally {
				buffer[index] = null;
			}

			// The gap is closed from the shorter side.
			if( movefront ) {
				nextfront = (buffer.Length + (nextfront-1)) % buffer.Length;
				while( index != nextfront ) {
					int idx = (index+1) % buffer.Length;
					buffer.SetValue( buffer.GetValue( idx ), index );
					index = idx;
				}
				buffer.SetValue( null, nextfront );
			} else {
				while( index != back ) {
					int idx = (buffer.Length + (index-1)) % buffer.Length;
					buffer.SetValue( buffer.GetValue( idx ), index );
					index = idx;
				}

				buffer.SetValue( null, back );
				back = (back+1) % buffer.Length;
			}

			empty = (nextfront == back);
			overflow = false;
		}

		//--------------------------------
		// methods, properties for interface ICollection
		//--------------------------------
		public int Count {
			get {
				if( disposed ) throw new Disposed( "Already disposed" );

				if( empty )
					return 0;

				// Example: length 8, back 6, nextfront 2 gives 4; 0 on a non-empty buffer means
				// full.
				int count = nextfront - back;
				if( count <= 0 ) count += buffer.Length;

				return count;
			}
		}

		public bool IsSynchronized {
			get {
				if( disposed ) throw new Disposed( "Already disposed" );
				return false;
			}
		}

		public object SyncRoot {
			get {
				if( disposed ) throw new Disposed( "Already disposed" );
				return this;
			}
		}

		public void CopyTo( Array array, int index ) {
			if( disposed ) throw new Disposed( "Already disposed" );
			if( array == null ) throw new ArgumentNullException();
			if( index < 0 ) throw new ArgumentOutOfRangeException();
			// index must lie inside array even when nothing is copied.
			if( array.Rank != 1 || index >= array.Length || array.Length-index < Count ) throw new ArgumentException();

			foreach( object item in this ) {
				array.SetValue( item, index++ );
			}
		}
		//--------------------------------
		// methods, properties for interface IEnumerable
		//--------------------------------
		public System.Collections.IEnumerator GetEnumerator() {
			// As an iterator, this runs the disposed check only at the first MoveNext; Count is
			// re-read each step, so changes go undetected.
			if( disposed ) throw new Disposed( "Already disposed" );
			for( int i=0; i < Count; i++ )
				yield return buffer.GetValue( RealIndex(i) );
		}

		//--------------------------------
		// c/dtor
		//--------------------------------
		public RingBuffer() : this(DEF_RINGBUFFER_SIZE) { }
		public RingBuffer( int size ) {Size = size; }
	}
}
