/*
 * Checks that a postback brings the page back to its scroll offset, in Chromium and in the script
 * the server writes for a posted __SCROLLPOS.
 */
using System.Threading;
using Xunit;

namespace ElteFen.Web.Tests
{
	[Collection("site")]
	public class LockLocationTests
	{
		private Site mSite;

		public LockLocationTests(Site site)
		{
			mSite=site;
		}

		[Fact]
		public void PageScrollsBackAfterPostBack()
		{
			Browser browser=mSite.Browser;
			browser.Open(mSite.Url);
			browser.Eval("window.scrollTo(0,400)");
			Thread.Sleep(300);
			browser.Load(()=>browser.Click("document.getElementById('Selection')"));
			Assert.Equal(400,System.Convert.ToInt32(browser.Eval("window.scrollY")));
			// Browsers may report a fractional offset.
			FormPage page=new FormPage(mSite);
			page.Get();
			// A posted offset of 400.5 comes back in the script as the whole number 400.
			page.Post(new System.Collections.Generic.Dictionary<string,string>{{"Selection","Show selection"},{"__SCROLLPOS","400.5"}});
			Assert.Contains("theBody.scrollTop=400;",page.Html);
		}
	}
}
