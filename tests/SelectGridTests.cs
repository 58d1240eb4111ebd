/*
 * Checks SelectGrid's checkboxes in Chromium: a header box toggles only the rows of its own grid,
 * and the checked rows of every grid post back into the page's Result text. A bare grid with no
 * select mode renders no inputs at all.
 */
using System.Data;
using System.IO;
using System.Web.UI;
using Xunit;

namespace ElteFen.Web.Tests
{
	[Collection("site")]
	public class SelectGridTests
	{
		private Site mSite;

		public SelectGridTests(Site site)
		{
			mSite=site;
		}

		private string Checked(string grid)
		{
			// Reads each named input of the grid in order as 1 if checked and 0 if not, for
			// example "111" for three checked rows.
			return (string)mSite.Browser.Eval("[...document.querySelectorAll('#"+grid+" input[name]')].map(e=>e.checked?1:0).join('')");
		}

		[Fact]
		public void HeaderBoxSelectsItsOwnGridAndCheckedRowsPostBack()
		{
			Browser browser=mSite.Browser;
			browser.Open(mSite.Url);
			browser.Click("document.querySelector('#Grid1 input[onclick]')");
			Assert.Equal("1111111111",Checked("Grid1"));
			Assert.Equal("000",Checked("Grid2"));
			browser.Click("document.querySelector('#Grid1 input[onclick]')");
			Assert.Equal("0000000000",Checked("Grid1"));
			browser.Click("document.querySelector('#Grid2 input[onclick]')");
			Assert.Equal("111",Checked("Grid2"));
			// A second click clears Grid2 again before single rows are picked.
			browser.Click("document.querySelector('#Grid2 input[onclick]')");
			browser.Click("__SelectGrid10");
			browser.Click("__SelectGrid14");
			browser.Click("__SelectGrid31");
			browser.Load(()=>browser.Click("document.getElementById('Selection')"));
			// Each posted box is one value, a comma in it too; a grid with none checked gives null.
			Assert.Equal("Selected: [1|Name 1][5|Smith, Ann 5]; null; [2]",browser.Eval("Result.textContent"));
		}

		[Fact]
		public void GridWithoutSelectModeBindsWithoutBoxes()
		{
			DataTable table=new DataTable();
			table.Columns.Add("Name");
			table.Rows.Add("Ann");
			SelectGrid grid=new SelectGrid();
			grid.DataSource=table;
			// No select mode is set, so binding adds only the data cells.
			grid.DataBind();
			StringWriter text=new StringWriter();
			grid.RenderControl(new HtmlTextWriter(text));
			Assert.Contains("<td>Ann</td>",text.ToString());
			Assert.DoesNotContain("<input",text.ToString(),System.StringComparison.OrdinalIgnoreCase);
		}
	}
}
