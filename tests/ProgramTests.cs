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
}
