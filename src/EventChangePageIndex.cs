namespace ElteFen.Web
{

	/// <summary>
	/// Pager分页控件的事件代理
	/// </summary>
	public delegate void EventChangePageIndex(object sender, ChangePageArgs e);
}
