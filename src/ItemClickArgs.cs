/*
 * Event data for a toolbar click: ItemTag holds the postback argument, the clicked button's Tag.
 */
using System;

namespace ElteFen.Web
{
	public class ItemClickArgs:EventArgs
	{
		#region private vars
		private string mItemTag;
		#endregion

		public ItemClickArgs()
		{

		}

		#region public properties

		public string ItemTag
		{
			get{return mItemTag;}
			set{mItemTag=value;}
		}
		#endregion
	}
}
