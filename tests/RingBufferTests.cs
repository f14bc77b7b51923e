using System;
using System.Collections;
using System.Linq;
using SELVARO.Collections;
using SELVARO.Collections.Generic;
using Xunit;

// The library's rules, on the standard and the generic RingBuffer where they share them.
public class RingBufferTests
{
	public static TheoryData<string> Kinds = new TheoryData<string> { "standard", "generic" };

	static dynamic Make(string kind, int size, params object[] items)
	{
		dynamic buffer = kind == "standard" ? (dynamic)new SELVARO.Collections.RingBuffer(size) : new RingBuffer<object>(size);
		foreach (object item in items) buffer.PushFront(item);
		return buffer;
	}

	static string Items(dynamic buffer)
	{
		return string.Join(" ", ((IEnumerable)buffer).Cast<object>());
	}

	[Theory, MemberData(nameof(Kinds))]
	public void Shrinking_to_the_count_or_when_emptied_keeps_the_ends_in_range(string kind)
	{
		dynamic buffer = Make(kind, 25, "a", "b", "c");
		buffer.Size = 3;
		Assert.True(buffer.Full);
		Assert.Throws<Overflow>(() => { buffer.PushFront("d"); });
		buffer.SilentOverflow = true;
		buffer.PushFront("d");
		Assert.Equal("b c d", Items(buffer));

		buffer = Make(kind, 25, 1, 2, 3, 4, 5);
		for (int n = 0; n < 5; n++) buffer.PopBack();
		buffer.Size = 3;
		buffer.PushFront("x");
		Assert.Equal(1, buffer.Count);
	}
}
