/*
 * Tests ToolBar on the example page: the rendered buttons, the inline style and script tags, and
 * the two embedded scripts the page itself serves. In Chromium it checks the hover classes, the
 * postback of a button's tag and the menu that opens in an iframe under its button. Cell and Row
 * build script expressions that Browser's mouse methods evaluate to find their element.
 */
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace ElteFen.Web.Tests
{
	[Collection("site")]
	public class ToolBarTests
	{
		private Site mSite;

		public ToolBarTests(Site site)
		{
			mSite=site;
		}

		private static string Resource(string name)
		{
			// Reads a resource embedded in the assembly that holds ToolBar, to compare with what
			// the page serves.
			return new StreamReader(typeof(ToolBar).Assembly.GetManifestResourceStream(name)).ReadToEnd();
		}

		[Fact]
		public void RendersItsButtonsAndServesItsScriptsAlone()
		{
			FormPage page=new FormPage(mSite);
			string html=page.Get();
			Assert.Equal(3,Regex.Matches(html,"class=\"ButtonStyle\"").Count);
			Assert.Contains("<style>.ButtonStyle{cursor: hand;background:#eee;height:32px;width:60px;}",html);
			Assert.Contains("<script language=javascript src=\"/Default.aspx?__webcontrolgetscript=__barscript\"></script>",html);
			// Extra path info, a space in it too, stays inside the quoted script URL.
			Assert.Contains("<script language=javascript src=\"/Default.aspx/My page?__webcontrolgetscript=__basescript\"></script>",new System.Net.WebClient().DownloadString(mSite.Url+"/My%20page"));
			// With this query parameter the page answers with the embedded script alone, equal to
			// the resource.
			Assert.Equal(Resource("ElteFen.Web.ToolBar.js"),new System.Net.WebClient().DownloadString(mSite.Url+"?__webcontrolgetscript=__barscript"));
			Assert.Equal(Resource("ElteFen.Web.Jscript.js"),new System.Net.WebClient().DownloadString(mSite.Url+"?__webcontrolgetscript=__basescript"));
			// Every function that the buttons' and menu rows' markup calls is defined by the scripts.
			mSite.Browser.Open(mSite.Url);
			// Each __ToolBar_ or __Toolbar_ name followed by "(" in the markup must be a function
			// in the loaded page.
			foreach(Match one in Regex.Matches(html,"(__Tool[Bb]ar_\\w+)\\("))
			{
				Assert.Equal("function",mSite.Browser.Eval("typeof "+one.Groups[1].Value));
			}
		}
	
		private static string Cell(string name)
		{
			// Finds a toolbar cell by its text under either class, since hovering swaps the class.
			return "[...document.querySelectorAll('td.ButtonStyle,td.ButtonStyleHover')].find(e=>e.textContent=='"+name+"')";
		}

		private static string Row(string name)
		{
			// Finds a menu row by its text inside the document of the first iframe.
			return "[...document.querySelector('iframe').contentDocument.querySelectorAll('tr')].find(e=>e.textContent=='"+name+"')";
		}

		/// <summary>
		/// Clicks where nothing is to happen, and checks that no postback followed.
		/// </summary>
		private void ClickDoesNothing(string element)
		{
			// A new document lacks this mark, so finding it still true after the wait shows that
			// no postback happened.
			mSite.Browser.Eval("window.__old=true");
			mSite.Browser.Click(element);
			Thread.Sleep(1000);
			Assert.Equal(true,mSite.Browser.Eval("window.__old"));
		}

		[Fact]
		public void ButtonClickPostsBackItsTagAndTheBarStays()
		{
			Browser browser=mSite.Browser;
			browser.Open(mSite.Url);
			browser.Hover(Cell("Save"));
			Assert.Equal("ButtonStyleHover",browser.Eval(Cell("Save")+".className"));
			browser.Load(()=>browser.Click(Cell("Save")));
			Assert.Equal("ItemClick: save",browser.Eval("Result.textContent"));
			// Clearing Result makes the second check prove that a second postback from the same
			// bar happened.
			browser.Eval("Result.textContent=''");
			browser.Load(()=>browser.Click(Cell("Save")));
			Assert.Equal("ItemClick: save",browser.Eval("Result.textContent"));
			ClickDoesNothing(Cell("Delete"));
		}

		[Fact]
		public void MenuOpensUnderItsButtonAndItemsPostBack()
		{
			Browser browser=mSite.Browser;
			browser.Open(mSite.Url);
			// Runs twice with a different item each time, so the menu must work again after a
			// postback.
			for(int i=0;i<2;i++)
			{
				browser.Hover(Cell("Edit"));
				// MenuWidth 120; three items and a separator: 3 x 22 + 1 + 2.
				Assert.Equal("120,69,true,true,block",browser.Eval("(function(f,b){var r=f.getBoundingClientRect(),c=b.getBoundingClientRect();"
					+"return [r.width,r.height,Math.abs(r.left-c.left)<1,Math.abs(r.top-c.bottom)<1,f.style.display].join();})(document.querySelector('iframe'),"+Cell("Edit")+")"));
				// Exactly one separator cell, drawn in dimgray.
				Assert.Equal(1,System.Convert.ToInt32(browser.Eval("document.querySelector('iframe').contentDocument.querySelectorAll('td[bgcolor=dimgray]').length")));
				browser.Hover(Row("Copy"));
				browser.Hover(Row("Cut"));
				// Hovering Cut after Copy must put Copy back to the plain class.
				Assert.Equal("MenuStyle MenuHoverStyle",browser.Eval(Row("Copy")+".className+' '+"+Row("Cut")+".className"));
				ClickDoesNothing(Row("Paste"));
				string item=i==0?"Cut":"Copy";
				browser.Load(()=>browser.Click(Row(item)));
				Assert.Equal("ItemClick: "+item.ToLower(),browser.Eval("Result.textContent"));
			}
			// The menu closes once the pointer has left the button and the menu.
			browser.Hover(Cell("Edit"));
			// The Upload button lies outside both the Edit button and the menu.
			browser.Hover("document.getElementById('Upload')");
			Thread.Sleep(1000);
			Assert.Equal("none",browser.Eval("document.querySelector('iframe').style.display"));
		}
	}
}
