/*
 * Drives the example page's PaginationBar over 25 rows through its four links and two lists. After
 * each postback it checks the page index and size the handler reported, the row Ids in Grid1 and
 * which links are disabled. A last test uses a bare PaginationBar with no page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ElteFen.Web.Tests
{
	[Collection("site")]
	public class PaginationBarTests
	{
		private Site mSite;

		public PaginationBarTests(Site site)
		{
			mSite=site;
		}

		/// <summary>
		/// Checks what the handler showed and the Ids of the rows that FilterData handed it.
		/// </summary>
		private static void Shows(FormPage page,int index,int size,int first,int last)
		{
			// Cuts Grid1's markup out of the page and reads every cell holding only digits; first
			// 11 and last 20 expects exactly 11 to 20 in order.
			Assert.Equal("Page "+index+", size "+size,page.Text("Result"));
			string grid=Regex.Match(page.Html,"id=\"Grid1\".*?</table>",RegexOptions.Singleline).Value;
			Assert.Equal(Enumerable.Range(first,last-first+1),Regex.Matches(grid,"<td>(\\d+)</td>").Cast<Match>().Select(one=>int.Parse(one.Groups[1].Value)));
		}

		private static bool Disabled(FormPage page,string link)
		{
			// A disabled link renders as an anchor with the aspNetDisabled class and nothing else,
			// so matching that whole tag tells it from a live one.
			return page.Html.Contains("<a id=\"Pager1_"+link+"\" class=\"aspNetDisabled\">");
		}

		[Fact]
		public void LinksAndListsRaiseChangePageIndex()
		{
			FormPage page=new FormPage(mSite);
			page.Get();
			Assert.Contains("共3页",page.Html);
			Shows(page,1,10,1,10);
			Assert.True(Disabled(page,"t3")&&Disabled(page,"T6")&&!Disabled(page,"T5")&&!Disabled(page,"T4"));
			page.PostBack("Pager1$T5");
			Shows(page,2,10,11,20);
			page.PostBack("Pager1$T4");
			// At size 10 the third page holds rows 21 to 25.
			Shows(page,3,10,21,25);
			Assert.True(!Disabled(page,"t3")&&!Disabled(page,"T6")&&Disabled(page,"T5")&&Disabled(page,"T4"));
			page.PostBack("Pager1$T6");
			Shows(page,2,10,11,20);
			page.PostBack("Pager1$t3");
			Shows(page,1,10,1,10);
			// Posts a value for the list and names it as the event target, as a change of the list
			// would.
			page.Post(new Dictionary<string,string>{{"__EVENTTARGET","Pager1$_PageIndex"},{"Pager1$_PageIndex","3"}});
			Shows(page,3,10,21,25);
			page.Post(new Dictionary<string,string>{{"__EVENTTARGET","Pager1$_PageSize"},{"Pager1$_PageSize","20"}});
			// A new size goes back to page 1; 25 rows at 20 a page make 2 pages.
			Shows(page,1,20,1,20);
			Assert.Contains("共2页",page.Html);
			page.Post(new Dictionary<string,string>{{"__EVENTTARGET","Pager1$_PageSize"},{"Pager1$_PageSize","0"}});
			// Size 0 shows all 25 rows on one page, so all four links are disabled.
			Shows(page,1,0,1,25);
			Assert.True(Disabled(page,"t3")&&Disabled(page,"T6")&&Disabled(page,"T5")&&Disabled(page,"T4"));
			// Mono marks a disabled list with the class aspNetDisabled alone.
			Assert.Matches(new Regex("<select name=\"Pager1\\$_PageIndex\"[^>]*disabled",RegexOptions.IgnoreCase),page.Html);
		}

		[Fact]
		public void FewerRecordsBringALaterPageIntoRange()
		{
			PaginationBar bar=new PaginationBar();
			bar.RecordCount=25;
			bar.PageIndex=3;
			// Dropping from 25 to 5 rows leaves page 3 out of range, so Refresh raises
			// ChangePageIndex with index 1.
			bar.RecordCount=5;
			ChangePageArgs raised=null;
			bar.ChangePageIndex+=(sender,e)=>raised=e;
			bar.Refresh();
			Assert.Equal(1,raised.PageIndex);
		}
	}
}
