/*
 * Renders one DayItem twice into the same writer: first as the bare day number, then with Text and
 * an attribute set, where the text replaces the number and the attribute follows align.
 */
using System;
using System.IO;
using System.Web.UI;
using Xunit;

namespace ElteFen.Web.Tests
{
	public class DayItemTests
	{
		[Fact]
		public void RendersTheDayOrItsTextWithItsAttributes()
		{
			DayItem day=new DayItem(new DateTime(2026,12,7));
			StringWriter text=new StringWriter();
			day.Reader(new HtmlTextWriter(text));
			day.Text="Today";
			day.Attributes["bgcolor"]="yellow";
			day.Reader(new HtmlTextWriter(text));
			Assert.Equal("<td align=\"center\">7</td><td align=\"center\" bgcolor=\"yellow\">Today</td>",text.ToString());
		}
	}
}
