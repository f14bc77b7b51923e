/*
 * Drives the demo program's window through RunningProgram and checks what each job leaves behind.
 * Each test starts a fresh program, then sets text boxes, ticks check and radio boxes and clicks
 * buttons. It then reads three things: the log box, which WaitLog polls because messages arrive
 * later; the right-hand pane, one "index : item" line per slot; and the status boxes. The last
 * test calls Program's static log methods directly on the window's thread, so it first drains the
 * start-up messages before counting its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELVARO.Collections.Test;
using Xunit;

// The program's jobs, clicked on the window that Program.Main shows.
public class ProgramTests
{
	[Fact]
	public void Start_shows_the_about_text_and_an_empty_25_item_buffer()
	{
		// Disposing closes the window and joins its thread, so no program outlives its test.
		using (var p = new RunningProgram())
		{
			string log = p.WaitLog("Thank you for evaluating/buying this software");
			Assert.Contains("Generic RingBuffer : Demo Version", log);
			Assert.Contains("RingBuffer fully functional, for 30 minutes.", log);
			Assert.Equal("25", p.Text("TBSize"));
			Assert.Equal("0", p.Text("TBCount"));
			Assert.True(p.Checked("CXEmpty"));
			Assert.False(p.Checked("CXFull"));
			Assert.False(p.Checked("CXOverflow"));
		}
	}

	[Fact]
	public void Set_size_resizes_refuses_over_50_and_0_and_keeps_its_size_on_empty_text()
	{
		using (var p = new RunningProgram())
		{
			p.Check("RBInteger");
			// The integer counter starts at 0 and advances on each push, so three pushes give 0, 1
			// and 2.
			p.Click("BTPushFront", 3);
			p.Set("TBSize", "3");
			p.Click("BTSetSize");
			p.WaitLog("Set Size : 3");
			Assert.True(p.Checked("CXFull"));
			Assert.Equal(new[] { "00 : 0", "01 : 1", "02 : 2" }, p.Pane());
			p.Click("BTPushFront");
			p.WaitLog("Exception : Push Front : Buffer full");

			p.Set("TBSize", "51");
			p.Click("BTSetSize");
			p.WaitLog("Exception : Set Size : In this application the maximum buffer size is 50 (can be adapted)");
			// A refused size leaves the box showing the last size that was accepted.
			Assert.Equal("3", p.Text("TBSize"));
			p.Set("TBSize", "");
			p.Click("BTSetSize");
			p.Set("TBSize", "0");
			p.Click("BTSetSize");
			string log = p.WaitLog("Exception : Set Size : Minimum size of 1");
			Assert.Equal(log.IndexOf("Minimum size"), log.LastIndexOf("Minimum size"));
			Assert.Equal("3", p.Text("TBSize"));
		}
	}

	[Fact]
	public void Silent_overflow_drops_the_oldest_instead_of_refusing()
	{
		using (var p = new RunningProgram())
		{
			p.Check("RBInteger");
			p.Set("TBSize", "2");
			p.Click("BTSetSize");
			p.Click("BTPushFront", 3);
			p.WaitLog("Exception : Push Front : Buffer full");
			p.Check("CXSilentOverflow");
			p.WaitLog("Silent Overflow : True");
			p.Click("BTPushFront");
			// The refused third push still advanced the counter, so this item is 3. Dropping the
			// oldest item, 0, leaves 1 and 3.
			p.WaitLog("Push Front : 3");
			Assert.True(p.Checked("CXOverflow"));
			Assert.Equal(new[] { "00 : 1", "01 : 3" }, p.Pane());
		}
	}

	[Fact]
	public void Push_front_and_pop_front_then_empty()
	{
		using (var p = new RunningProgram())
		{
			p.Check("RBInteger");
			p.Click("BTPushFront", 2);
			p.Click("BTPopFront", 3);
			string log = p.WaitLog("Exception : Pop Front : Buffer empty");
			// Pops from the front take the newest item first: 1, then 0, then the third pop fails
			// on the empty buffer.
			Assert.True(log.IndexOf("Push Front : 1") < log.IndexOf("Pop Front : 1"));
			Assert.True(log.IndexOf("Pop Front : 1") < log.IndexOf("Pop Front : 0"));
		}
	}

	[Fact]
	public void Push_back_and_pop_back()
	{
		using (var p = new RunningProgram())
		{
			p.Check("RBInteger");
			p.Click("BTPushBack", 2);
			p.WaitLog("Push Back : 1");
			// Pushing at the back puts each new item at index 0, so the pane reads 1 then 0.
			Assert.Equal(new[] { "00 : 1", "01 : 0" }, p.Pane());
			p.Click("BTPopBack");
			p.WaitLog("Pop Back : 1");
			Assert.Equal(new[] { "00 : 0" }, p.Pane());
		}
	}

	[Fact]
	public void Add_appends_at_the_front()
	{
		using (var p = new RunningProgram())
		{
			p.Check("RBInteger");
			p.Click("BTAdd", 2);
			p.WaitLog("Add : 1");
			Assert.Equal(new[] { "00 : 0", "01 : 1" }, p.Pane());
		}
	}

	[Fact]
	public void Insert_at_clamps_its_index_and_remove_at_refuses_past_count()
	{
		using (var p = new RunningProgram())
		{
			p.Check("RBInteger");
			p.Click("BTAdd", 3);
			p.Set("TBInsert", "1");
			p.Click("BTInsert");
			p.Set("TBInsert", "99");
			p.Click("BTInsert");
			p.Set("TBInsert", "-3");
			p.Click("BTInsert");
			p.WaitLog("Insert at index -3 : 5");
			// Trace from 0 1 2. Index 1 gives 0 3 1 2. Index 99 is clamped to the end: 0 3 1 2 4.
			// Index -3 goes to the start: 5 0 3 1 2 4.
			Assert.Equal(new[] { "00 : 5", "01 : 0", "02 : 3", "03 : 1", "04 : 2", "05 : 4" }, p.Pane());

			p.Set("TBRemove", "1");
			p.Click("BTRemove");
			p.WaitLog("Remove at index 1");
			Assert.Equal(new[] { "00 : 5", "01 : 3", "02 : 1", "03 : 2", "04 : 4" }, p.Pane());
			// Index 5 equals the count after the removal, so it is refused and the count stays at
			// 5.
			p.Set("TBRemove", "5");
			p.Click("BTRemove");
			p.WaitLog("Exception : Remove at index 5 :");
			Assert.Equal("5", p.Text("TBCount"));
		}
	}

	[Fact]
	public void Clear_empties_the_buffer()
	{
		using (var p = new RunningProgram())
		{
			// No kind is chosen here. The items come from the kind selected at start, which the
			// item-kinds test shows to be a number from 0 to 999.
			p.Click("BTAdd", 2);
			p.Click("BTClear");
			p.WaitLog("Cleared");
			Assert.Equal("0", p.Text("TBCount"));
			Assert.True(p.Checked("CXEmpty"));
			Assert.Empty(p.Pane());
		}
	}

	[Fact]
	public void Sort_and_reverse_sort_and_mixed_items_not_sortable()
	{
		using (var p = new RunningProgram())
		{
			p.Check("RBInteger");
			p.Click("BTPushBack", 3);
			p.Click("BTSort");
			p.WaitLog("Sorted");
			Assert.Equal(new[] { "00 : 0", "01 : 1", "02 : 2" }, p.Pane());
			p.Check("CXReverse");
			p.Click("BTSort");
			p.WaitLog("Reverse Sorted");
			Assert.Equal(new[] { "00 : 2", "01 : 1", "02 : 0" }, p.Pane());

			// Adding a text item to integers makes the contents mixed, and sorting is then
			// refused.
			p.Check("RBText");
			p.Click("BTAdd");
			p.Click("BTSort");
			p.WaitLog("Exception : Sort : RingBuffer not sortable");
		}
	}

	[Fact]
	public void Item_kinds_and_reset()
	{
		using (var p = new RunningProgram())
		{
			p.Click("BTAdd");
			p.Check("RBInteger");
			p.Set("TBInteger", "5");
			// With increment off, both adds use 5 and the box stays at 5. Once it is on, one add
			// uses 5 and moves the box to 6.
			p.Check("CXIncrement", false);
			p.Click("BTAdd", 2);
			Assert.Equal("5", p.Text("TBInteger"));
			p.Check("CXIncrement");
			p.Click("BTAdd");
			Assert.Equal("6", p.Text("TBInteger"));
			// The text and plus-random kinds leave the counter alone. Only the plus-integer add
			// uses 6 and moves the box to 7.
			p.Check("RBText");
			p.Click("BTAdd");
			p.Check("RBPlusRandom");
			p.Click("BTAdd");
			p.Check("RBPlusInteger");
			p.Click("BTAdd");
			Assert.Equal("7", p.Text("TBInteger"));

			string[] pane = p.Pane();
			// Substring(5) skips the "00 : " prefix.
			int random = int.Parse(pane[0].Substring(5));
			Assert.InRange(random, 0, 999);
			Assert.Equal(new[] { "01 : 5", "02 : 5", "03 : 5", "04 : Data" }, pane.Skip(1).Take(4));
			Assert.InRange(int.Parse(pane[5].Substring("05 : Data ".Length)), 0, 999);
			Assert.Equal("06 : Data 6", pane[6]);

			p.Click("BTReset");
			Assert.Equal("0", p.Text("TBInteger"));
		}
	}

	[Fact]
	public void Peek_buffer_view_marks_back_and_front_index_view_lists_items()
	{
		using (var p = new RunningProgram())
		{
			p.Check("RBInteger");
			p.Set("TBSize", "3");
			p.Click("BTSetSize");
			p.Check("RBPeekBuffer");
			// In the empty 3-slot buffer the only mark is ">" on slot 00.
			Assert.Equal(new[] { "00 :  >  : ", "01 :     : ", "02 :     : " }, p.Pane());
			p.Click("BTPushFront");
			Assert.Equal("00 : B/F : 0", p.Pane()[0]);
			p.Click("BTPushFront");
			p.Click("BTPushBack");
			// Push front 0 marks slot 00 as both ends. Push front 1 moves the front to slot 01.
			// Push back 2 wraps the back round to slot 02. The index view then lists from back to
			// front: 2, 0, 1.
			Assert.Equal(new[] { "00 :     : 0", "01 :  F  : 1", "02 :  B  : 2" }, p.Pane());
			p.Check("RBIndex");
			Assert.Equal(new[] { "00 : 2", "01 : 0", "02 : 1" }, p.Pane());
		}
	}

	[Fact]
	public void Status_follows_the_buffer()
	{
		using (var p = new RunningProgram())
		{
			p.Set("TBSize", "1");
			p.Click("BTSetSize");
			p.Click("BTPushFront");
			Assert.True(p.Checked("CXFull"));
			Assert.False(p.Checked("CXEmpty"));
			Assert.Equal("1", p.Text("TBCount"));
			p.Check("CXSilentOverflow");
			p.Click("BTPushFront");
			Assert.True(p.Checked("CXOverflow"));
			// One pop of the single item clears overflow and full together.
			p.Click("BTPopFront");
			Assert.False(p.Checked("CXOverflow"));
			Assert.False(p.Checked("CXFull"));
			Assert.True(p.Checked("CXEmpty"));
			Assert.Equal("0", p.Text("TBCount"));
		}
	}

	[Fact]
	public void Clear_log_and_about_writing_the_about_text_again()
	{
		using (var p = new RunningProgram())
		{
			p.Click("BTPushFront");
			p.WaitLog("Push Front");
			p.Click("BTClearLog");
			Assert.Equal("", p.Text("RTLog"));
			p.Click("BTAbout");
			string log = p.WaitLog("Thank you for evaluating/buying this software");
			Assert.Contains("Generic RingBuffer : Demo Version", log);
			// The about text is written again into the cleared log, without the earlier Push Front
			// entry.
			Assert.DoesNotContain("Push Front", log);
		}
	}

	[Fact]
	public void Update_log_hands_over_in_order_and_reports_missing_messages()
	{
		using (var p = new RunningProgram())
		{
			var got = p.Do(() =>
			{
				var list = new List<string>();
				// This first drain discards the start-up messages, so only this test's messages
				// are counted.
				Program.UpdateLog(list.Add);
				list.Clear();
				Program.AddLog("one");
				Program.AddLog("two");
				Program.UpdateLog(list.Add);
				Program.AddLog("three");
				Program.UpdateLog(list.Add);
				// 1030 messages arrive after "three" has been taken. 1024 are handed over, 6
				// through 1029, so 0 to 5 are lost. A marker comes first, giving 3 + 1 + 1024 =
				// 1028 entries.
				for (int n = 0; n < 1030; n++) Program.AddLog(n.ToString());
				Program.UpdateLog(list.Add);
				return list;
			});
			Assert.Equal(new[] { "one", "two", "three", "[Log Overflow : Some messages are missing]", "6" }, got.GetRange(0, 5));
			Assert.Equal(4 + 1024, got.Count);
			Assert.Equal("1029", got[got.Count - 1]);
		}
	}
}
