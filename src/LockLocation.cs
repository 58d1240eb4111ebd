using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace ElteFen.Web
{
	/// <summary>
	/// Writes its own body tag to the response and keeps the scroll offset in a hidden field across
	/// postbacks.
	/// </summary>
	public class LockLocation : System.Web.UI.Control
	{
		public LockLocation()
		{
		}
		
		protected override void CreateChildControls()
		{
			// Cleared so that a rebuild does not add a second hidden field.
			Controls.Clear();

			HtmlInputHidden hidden = new HtmlInputHidden();
			hidden.ID = "__SCROLLPOS";
			hidden.Name = "__SCROLLPOS";
			Controls.Add(hidden);

			if(Page.Request["__SCROLLPOS"] != null && Page.Request["__SCROLLPOS"] != string.Empty)
			{
				// A non-numeric posted value makes Convert.ToInt32 throw.
				int i = Convert.ToInt32(Page.Request["__SCROLLPOS"]);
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
