/*
 * Checks the ring buffer rules on both the standard class and RingBuffer<object> with one body per
 * theory. The body reaches either class through dynamic, so each member call binds at run time.
 * Make fills a buffer by pushing each argument at the front, so the first argument ends up at the
 * back. Items lists the contents by enumeration from back to front, joined by spaces. Most
 * expected strings are traced from those two helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SELVARO.Collections;
using SELVARO.Collections.Generic;
using Xunit;

// The library's rules, on the standard and the generic RingBuffer where they share them.
public class RingBufferTests
{
	/// <summary>
	/// Each theory runs once per kind.
	/// </summary>
	public static TheoryData<string> Kinds = new TheoryData<string> { "standard", "generic" };

	static dynamic Make(string kind, int size, params object[] items)
	{
		// The standard class takes any object, and the generic one is made for object items. The
		// same test values therefore fit both.
		dynamic buffer = kind == "standard" ? (dynamic)new SELVARO.Collections.RingBuffer(size) : new RingBuffer<object>(size);
		foreach (object item in items) buffer.PushFront(item);
		return buffer;
	}

	static string Items(dynamic buffer)
	{
		// string.Join writes a null item as an empty string, which is why null shows as a double
		// space, or as a leading space at the start.
		return string.Join(" ", ((IEnumerable)buffer).Cast<object>());
	}

	[Theory, MemberData(nameof(Kinds))]
	public void Shrinking_to_the_count_or_when_emptied_keeps_the_ends_in_range(string kind)
	{
		dynamic buffer = Make(kind, 25, "a", "b", "c");
		// Shrinking to exactly the count of 3 leaves the buffer full. A silent push then drops the
		// back item "a".
		buffer.Size = 3;
		Assert.True(buffer.Full);
		Assert.Throws<Overflow>(() => { buffer.PushFront("d"); });
		buffer.SilentOverflow = true;
		buffer.PushFront("d");
		Assert.Equal("b c d", Items(buffer));

		buffer = Make(kind, 25, 1, 2, 3, 4, 5);
		for (int n = 0; n < 5; n++) buffer.PopBack();
		// The buffer was emptied before shrinking, and a later push must still land and count as
		// 1.
		buffer.Size = 3;
		buffer.PushFront("x");
		Assert.Equal(1, buffer.Count);
	}

	[Theory, MemberData(nameof(Kinds))]
	public void Both_ends_wrap_around_with_indexer_peeks_and_bounds(string kind)
	{
		dynamic buffer = Make(kind, 3, 1, 2, 3);
		// The pop frees the back slot and the front push reuses it, so the order stays 2 3 4.
		Assert.Equal(1, buffer.PopBack());
		buffer.PushFront(4);
		Assert.Equal("2 3 4", Items(buffer));
		Assert.Equal(2, buffer.PeekBack());
		Assert.Equal(4, buffer.PeekFront());
		// The indexer counts from the back, so index 2 is the front item 4. Any index outside 0 to
		// 2 throws OutOfBound.
		Assert.Equal(4, buffer[2]);
		buffer[1] = "x";
		Assert.Equal("2 x 4", Items(buffer));
		Assert.Throws<OutOfBound>(() => { var item = buffer[3]; });
		Assert.Throws<OutOfBound>(() => { var item = buffer[-1]; });
		Assert.Throws<OutOfBound>(() => { buffer[3] = "y"; });

		buffer.PopBack();
		buffer.PopBack();
		buffer.PushBack(5);
		// Two back pops leave 4. A back push of 5 then goes behind it.
		Assert.Equal("5 4", Items(buffer));
		Assert.Equal(4, buffer.PopFront());
		Assert.Equal(5, buffer.PopFront());
		// On an empty buffer, peeking throws OutOfBound and popping throws Empty.
		Assert.Throws<OutOfBound>(() => { buffer.PeekFront(); });
		Assert.Throws<OutOfBound>(() => { buffer.PeekBack(); });
		Assert.Throws<Empty>(() => { buffer.PopFront(); });
		Assert.Throws<Empty>(() => { buffer.PopBack(); });
	}

	[Theory, MemberData(nameof(Kinds))]
	public void Size_grows_and_shrinks_keeping_order_on_wrapped_and_unwrapped_buffers(string kind)
	{
		dynamic buffer = Make(kind, 3, 1, 2);
		buffer.Size = 5;
		foreach (int item in new[] { 3, 4, 5 }) buffer.PushFront(item);
		Assert.Equal("1 2 3 4 5", Items(buffer));
		Assert.True(buffer.Full);

		buffer = Make(kind, 3, 1, 2, 3);
		buffer.PopBack();
		buffer.PushFront(4);
		buffer.Size = 5;
		buffer.PushFront(5);
		buffer.PushFront(6);
		Assert.Equal("2 3 4 5 6", Items(buffer));
		Assert.True(buffer.Full);

		buffer = Make(kind, 5, 1, 2, 3, 4, 5);
		buffer.PopBack();
		buffer.PopBack();
		buffer.PushFront(6);
		buffer.PushFront(7);
		// From 1 2 3 4 5, two back pops and two pushes give 3 4 5 6 7. Shrinking to 3 keeps the
		// three front items, 5 6 7.
		buffer.Size = 3;
		Assert.Equal("5 6 7", Items(buffer));
		Assert.True(buffer.Full);

		buffer = Make(kind, 5, 1, 2, 3, 4);
		buffer.PopBack();
		// Here the count already fits the new size, so nothing is dropped.
		buffer.Size = 3;
		Assert.Equal("2 3 4", Items(buffer));
		Assert.True(buffer.Full);
		Assert.Throws<InvalidSize>(() => { buffer.Size = 0; });
	}

	[Theory, MemberData(nameof(Kinds))]
	public void Insert_and_remove_at_in_both_halves_and_the_search_members(string kind)
	{
		dynamic buffer = Make(kind, 8, 0, 0, 0, 0, 0, 0);
		// Six pushes and six pops leave the buffer empty with its ends moved on. The next four
		// items therefore do not start at the first slot.
		for (int n = 0; n < 6; n++) buffer.PopBack();
		foreach (int item in new[] { 1, 2, 3, 4 }) buffer.PushFront(item);
		buffer.Insert(1, "a");
		buffer.Insert(4, "b");
		buffer.Insert(-1, "c");
		buffer.Insert(99, "d");
		// Trace from 1 2 3 4. Index 1 gives 1 a 2 3 4, and index 4 gives 1 a 2 3 b 4. Index -1 is
		// clamped to the start and index 99 to the end, filling all 8 slots.
		Assert.Equal("c 1 a 2 3 b 4 d", Items(buffer));

		buffer.RemoveAt(1);
		buffer.RemoveAt(5);
		Assert.Equal("c a 2 3 b d", Items(buffer));
		// RemoveAt(1) drops 1 and RemoveAt(5) drops 4, leaving 6 items. Index 6 throws the
		// framework's ArgumentOutOfRangeException, not OutOfBound.
		Assert.Throws<ArgumentOutOfRangeException>(() => { buffer.RemoveAt(6); });

		Assert.Equal(4, buffer.IndexOf("b"));
		Assert.Equal(-1, buffer.IndexOf("z"));
		Assert.True(buffer.Contains("a"));
		Assert.False(buffer.Contains("z"));
		buffer.Remove("a");
		// Removing an item that is not present changes nothing.
		buffer.Remove("z");
		Assert.Equal("c 2 3 b d", Items(buffer));

		var array = new object[6];
		buffer.CopyTo(array, 1);
		Assert.Equal(new object[] { null, "c", 2, 3, "b", "d" }, array);
		// Five items need five slots after index 1, but a 5-element array has four, so the copy is
		// refused.
		Assert.Throws<ArgumentException>(() => { buffer.CopyTo(new object[5], 1); });
	}

	[Theory, MemberData(nameof(Kinds))]
	public void Overflow_or_silent_overflow_for_push_front_push_back_and_insert(string kind)
	{
		dynamic buffer = Make(kind, 2, 1, 2);
		Assert.Throws<Overflow>(() => { buffer.PushFront(3); });
		Assert.Throws<Overflow>(() => { buffer.PushBack(0); });
		// Without silent overflow, all three ways of adding refuse a full buffer and leave 1 2 in
		// place.
		Assert.Throws<Overflow>(() => { buffer.Insert(1, "x"); });
		Assert.Equal("1 2", Items(buffer));

		buffer.SilentOverflow = true;
		buffer.PushFront(3);
		Assert.Equal("2 3", Items(buffer));
		Assert.True(buffer.Overflow);
		// The overflow flag stays set until the next pop.
		buffer.PopFront();
		Assert.False(buffer.Overflow);

		buffer.PushFront(3);
		buffer.PushBack(0);
		// From 2 3, a back push drops the front item 3, giving 0 2.
		Assert.Equal("0 2", Items(buffer));
		Assert.True(buffer.Overflow);
		buffer.Insert(1, "x");
		// The insert first drops the back item 0, then puts x at index 1 of 2, giving 2 x.
		Assert.Equal("2 x", Items(buffer));
	}

	[Theory, MemberData(nameof(Kinds))]
	public void Sort_and_reverse_sort_on_a_wrapped_buffer_and_unsortable_items(string kind)
	{
		dynamic buffer = Make(kind, 5, 0, 0, 0);
		for (int n = 0; n < 3; n++) buffer.PopBack();
		// After three pushes and pops, five values fill the 5-slot buffer from a moved starting
		// point. The duplicate 1 checks that equal items are kept.
		foreach (int item in new[] { 3, 1, 4, 1, 5 }) buffer.PushFront(item);
		buffer.Sort();
		Assert.Equal("1 1 3 4 5", Items(buffer));
		buffer.ReverseSort();
		Assert.Equal("5 4 3 1 1", Items(buffer));
		buffer[0] = "x";
		// One string among integers makes Sort throw CannotSort.
		Assert.Throws<CannotSort>(() => { buffer.Sort(); });
	}

	[Theory, MemberData(nameof(Kinds))]
	public void Null_items_are_searched_removed_and_dropped_like_any_other(string kind)
	{
		dynamic buffer = Make(kind, 3, null, "a", "b");
		Assert.True(buffer.Contains("b"));
		Assert.Equal(2, buffer.IndexOf("b"));
		buffer.Remove("b");
		// Removing "b" leaves null a. RemoveAt(0) then takes the null.
		buffer.RemoveAt(0);
		Assert.Equal("a", Items(buffer));

		buffer.PushBack(null);
		buffer.PushFront(null);
		buffer.SilentOverflow = true;
		buffer.PushFront("b");
		// From null a null, the silent front push drops the back null, giving a null b.
		Assert.Equal("a  b", Items(buffer));
		buffer.PushFront(null);
		buffer.PushBack("c");
		// The null front push drops "a". The back push then drops the front null, giving c null b.
		Assert.Equal("c  b", Items(buffer));
		buffer.PopBack();
		buffer.PushBack(null);
		buffer.Insert(1, "d");
		// From null null b, the full insert drops the back null first, then places d at index 1:
		// null d b.
		Assert.Equal(" d b", Items(buffer));
		buffer.Size = 2;
		Assert.Equal("d b", Items(buffer));
		buffer.PushBack(null);
		buffer.Clear();
		Assert.Equal(0, buffer.Count);
	}

	class Item : IDisposable
	{
		public bool Disposed;
		public void Dispose() { Disposed = true; }
	}

	[Theory, MemberData(nameof(Kinds))]
	public void Dropped_items_are_disposed_and_a_disposed_buffer_refuses_use(string kind)
	{
		// Item implements IDisposable, so both kinds can show whether dropped items are disposed.
		dynamic buffer = kind == "standard" ? (dynamic)new SELVARO.Collections.RingBuffer(2) : new RingBuffer<Item>(2);
		var items = Enumerable.Range(0, 6).Select(n => new Item()).ToArray();
		buffer.PushFront(items[0]);
		buffer.PushFront(items[1]);
		buffer.SilentOverflow = true;
		buffer.PushFront(items[2]);
		Assert.True(items[0].Disposed);
		buffer.Size = 1;
		// Shrinking to 1 keeps the front item 2 and disposes item 1.
		Assert.True(items[1].Disposed);
		buffer.Size = 3;
		buffer.PushFront(items[3]);
		buffer.PushFront(items[4]);
		buffer.RemoveAt(1);
		// After growing to 3 and pushing 3 and 4, the buffer holds 2 3 4, so index 1 is item 3.
		Assert.True(items[3].Disposed);
		buffer.Clear();
		Assert.True(items[2].Disposed && items[4].Disposed);
		buffer.PushFront(items[5]);
		buffer.Dispose();
		Assert.True(items[5].Disposed);

		Assert.Throws<Disposed>(() => { buffer.PushFront(new Item()); });
		Assert.Throws<Disposed>(() => { buffer.PopBack(); });
		// Even the Count and Size getters throw once the buffer is disposed.
		Assert.Throws<Disposed>(() => { var count = buffer.Count; });
		Assert.Throws<Disposed>(() => { var size = buffer.Size; });
	}

	[Fact]
	public void Generic_buffer_of_objects_leaves_its_items_undisposed()
	{
		var item = new Item();
		var buffer = new RingBuffer<object>(1);
		buffer.PushFront(item);
		buffer.Clear();
		// Clear on RingBuffer<object> leaves the item undisposed, unlike the standard and
		// RingBuffer<Item> buffers above.
		Assert.False(item.Disposed);
	}

	[Fact]
	public void Standard_buffer_peek_buffer_markers_and_about()
	{
		var buffer = new SELVARO.Collections.RingBuffer(3);
		var lines = new List<string>();
		buffer.PushFront(1);
		buffer.PushFront(2);
		buffer.PushBack(0);
		buffer.PeekBuffer(lines.Add);
		// Pushes of 1 and 2 fill slots 00 and 01 from the front, and the back push of 0 wraps to
		// slot 02.
		Assert.Equal(new[] { "00 :     : 1", "01 :  F  : 2", "02 :  B  : 0" }, lines);
		buffer.PopFront();
		buffer.PopFront();
		lines.Clear();
		buffer.PeekBuffer(lines.Add);
		// Two front pops leave only 0, so slot 02 carries both marks.
		Assert.Equal(new[] { "00 :     : ", "01 :     : ", "02 : B/F : 0" }, lines);
		buffer.Clear();
		lines.Clear();
		buffer.PeekBuffer(lines.Add);
		Assert.Equal(new[] { "00 :  >  : ", "01 :     : ", "02 :     : " }, lines);

		var text = new StringWriter();
		var listener = new TextWriterTraceListener(text);
		// About writes through Trace, so a listener captures the text. The finally removes the
		// listener even when About throws.
		Trace.Listeners.Add(listener);
		try { buffer.About(); }
		finally { Trace.Listeners.Remove(listener); }
		Assert.Contains("Standard RingBuffer : Demo Version", text.ToString());
	}
}
