/*
 * Event data carrying the date a day change refers to; Date can be reset after construction.
 */
using System;

namespace ElteFen.Web
{
	public class EventDayChangeArgs:EventArgs
	{
		private DateTime mDate;
		public EventDayChangeArgs(DateTime dt)
		{
			Date=dt;
		}

		#region public properties
		public DateTime Date
		{
			get{return mDate;}
			set{mDate=value;}
		}

		#endregion
	}
}
