/*
 * Clicks the example page's script buttons in Chromium and reads what the stubbed alert, confirm,
 * open and showModalDialog recorded in __dialogs. Whether window.__old survived shows if a
 * postback replaced the page. A last test checks the OnClick text RegisterScript builds.
 */
using System.Threading;
using System.Web.UI.HtmlControls;
using ElteFen.Web.Scripts;
using Xunit;

namespace ElteFen.Web.Tests
{
	[Collection("site")]
	public class ScriptsTests
	{
		private Site mSite;

		public ScriptsTests(Site site)
		{
			mSite=site;
		}

		private object Dialogs()
		{
			// Joins the recorded messages with '|' so a test can compare the whole sequence at
			// once.
			return mSite.Browser.Eval("__dialogs.join('|')");
		}

		[Fact]
		public void ScriptsOnControlsAndPageBlocksRunInTheBrowser()
		{
			Browser browser=mSite.Browser;
			browser.Open(mSite.Url);
			// Sets the mark that a postback would wipe out, and records window.open calls among
			// the dialogs.
			browser.Eval("window.__old=true;window.open=function(url){__dialogs.push(url)}");
			// AlertMessage with NotPost: the message, and no postback.
			browser.Click("AlertButton");
			browser.Click("OpenButton");
			Assert.Equal("Hello from ElteFen.Web|Default.aspx?id=7&name=Ann&pick=x",Dialogs());
			Assert.Equal(true,browser.Eval("window.__old"));
			// MessageBox asks first, and cancelling keeps the page.
			browser.Eval("window.confirm=function(m){__dialogs.push(m);return false}");
			browser.Click("ConfirmButton");
			// Leaves time for a postback, had one started, to replace the page.
			Thread.Sleep(1000);
			Assert.Equal("Hello from ElteFen.Web|Default.aspx?id=7&name=Ann&pick=x|Post back?\nThe form is sent again.",Dialogs());
			Assert.Equal(true,browser.Eval("window.__old"));
			browser.Eval("window.confirm=function(){return true}");
			// The postback's handler fills a field and registers an alert.
			browser.Load(()=>browser.Click("document.getElementById('ConfirmButton')"));
			Assert.Equal("Posted back",Dialogs());
			Assert.Equal("Confirmed Filled after the postback",browser.Eval("Result.textContent+' '+Note.value"));
		}

		[Fact]
		public void ModalDialogCarriesParametersAndFillsReturnedValues()
		{
			ReturnValues values=new ReturnValues();
			values.Add("id","42");
			values.Add("name","O'Brien");
			Browser browser=mSite.Browser;
			browser.Open(mSite.Url);
			// Selects the second Pick radio button, whose value shows up as pick=y in the dialog
			// URL.
			browser.Click("document.querySelectorAll('input[name=Pick]')[1]");
			// The dialog page runs what ReturnValues writes; the opener gets its returnValue.
			browser.Eval("window.showModalDialog=function(url){__dialogs.push(url);var window={};"+values.Execute()+"return window.returnValue}");
			browser.Click("DialogButton");
			// The page URL travels as one escaped parameter, with ? and & written as %3f and %26.
			Assert.Equal("Container.aspx?pageurl=Pick.aspx%3fid=7%26name=Ann%26pick=y",Dialogs());
			Assert.Equal("42 O'Brien",browser.Eval("ReturnId.value+' '+ReturnName.value"));
		}

		[Fact]
		public void RegisteredScriptsFollowEarlierOnesAndQuotesStayInTheirStrings()
		{
			HtmlInputButton button=new HtmlInputButton();
			RegisterScript.RegiOnClick(button,new MessageBox("Sure it's done?"));
			RegisterScript.RegiOnClick(button,new AlertMessage("it's </script>"),new NotPost());
			Assert.Equal("if(!confirm('Sure it\\u0027s done?')) return false;;window.alert('it\\u0027s \\u003c/script\\u003e'); return false;",button.Attributes["OnClick"]);
			RegisterScript.ControlDisabled(false,button);
			Assert.Null(button.Attributes["disabled"]);
			RegisterScript.ControlDisabled(true,button);
			Assert.Equal("disabled",button.Attributes["disabled"]);
		}
	}
}
