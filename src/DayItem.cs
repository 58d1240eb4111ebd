/*
 * Renders one calendar day as a centred table cell, writing each entry in Attributes as an HTML
 * attribute and Text as the body.
 */
using System;
using System.Web.UI;

namespace ElteFen.Web 
{
	public class DayItem:IHtmlRender
	{
		private DateTime mDate;
		private string mText;
		private AttributeCollection mAttributes;
		public DayItem(DateTime dt)
		{
			mText="1";
			mAttributes=new AttributeCollection(new StateBag(true));
			this.mDate=dt;
			// Replaces the '1' set above, so the item for the 5th shows '5'.
			this.Text=dt.Day.ToString();
		}

		#region public properties
		public DateTime Date
		{
			get{return mDate;}
		}
		public string Text 
		{
			get{return mText;}
			set{mText=value;}
		}
		public AttributeCollection Attributes
		{
			get{return mAttributes;}
		}
		#endregion

		#region IHtmlRender 成员

		public void Reader(HtmlTextWriter writer)
		{
			writer.Write("<td align=\"center\"");
			foreach(object one in this.Attributes.Keys) 
			{
				writer.Write(" " + one.ToString() + "=\"" + this.Attributes[one.ToString()] + "\"");
			}
			writer.Write(">" + this.Text + "</td>");
		}

		#endregion
	}
}
