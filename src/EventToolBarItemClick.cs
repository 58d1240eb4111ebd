namespace ElteFen.Web
{
	/// <summary>
	/// 工具条菜单项被点击时触发。
	/// </summary>
	public delegate void EventToolBarItemClick( object source, ItemClickArgs e );
}
