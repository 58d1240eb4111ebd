using System;

namespace ElteFen.Web
{
	/// <summary>
	/// Event data for ChangePageIndex: the page and page size to show. PaginationBar keeps it in
	/// view state as PageInfo, so it is serializable.
	/// </summary>
	[Serializable]
	public class ChangePageArgs:EventArgs
	{
		private int mPageIndex;
		private int mPageSize;

		public ChangePageArgs()
		{
		}

		#region public properties
		public int PageIndex
		{
			get{return mPageIndex;}
			set{mPageIndex=value;}
		}

		public int PageSize
		{
			get{return mPageSize;}
			set{mPageSize=value;}
		}
		#endregion
	}
}
