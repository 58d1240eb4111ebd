/*
 * Keeps the page's vertical scroll position across postbacks. A hidden __SCROLLPOS field takes the
 * body's scrollTop on every scroll and posts back with the form, and on the next request its value
 * is put into the body's onload to scroll back.
 */
using System;
using System.Web;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace ElteFen.Web
{
	public class LockLocation : System.Web.UI.Control
	{
		public LockLocation()
		{
		}
		
		protected override void CreateChildControls()
		{
			// Clearing first keeps a single hidden field if the child controls are built again.
			Controls.Clear();

			HtmlInputHidden hidden = new HtmlInputHidden();
			hidden.ID = "__SCROLLPOS";
			hidden.Name = "__SCROLLPOS";
			Controls.Add(hidden);

			if(Page.Request["__SCROLLPOS"] != null && Page.Request["__SCROLLPOS"] != string.Empty)
			{
				// Browsers may post a fractional offset, which is cut to whole pixels; a value that is no
				// number gives 0.
				double scroll;
				int i = double.TryParse(Page.Request["__SCROLLPOS"], NumberStyles.Float, CultureInfo.InvariantCulture, out scroll) ? (int)scroll : 0;
				Page.Response.Write("<body id=\"theBody\" onscroll=\"javascript:document.all('" + hidden.ClientID + "').value = theBody.scrollTop;\" onload=\"javascript:theBody.scrollTop=" + i + ";\">");
			}
			else
			{
				Page.Response.Write("<body id=\"theBody\" onscroll=\"javascript:document.all('" + hidden.ClientID + "').value =theBody.scrollTop;\">");
			}

			base.CreateChildControls();
		}
	}
}
