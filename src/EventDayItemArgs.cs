/*
 * Event data wrapping one DayItem; CursorMonth starts at 0 and is set apart from the constructor.
 */
using System;

namespace ElteFen.Web 
{
	public class EventDayItemArgs:EventArgs
	{
		private DayItem mItem;
		private int mCursorMonth;
		public EventDayItemArgs(DayItem di)
		{
			mItem=di;
		}
		public DayItem Item
		{
			get{return mItem;}
		}

		public int CursorMonth
		{
			get{return mCursorMonth;}
			set{mCursorMonth=value;}
		}
		
	}
}
