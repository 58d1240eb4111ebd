namespace ElteFen.Web
{
	/// <summary>
	/// 每天或一年中的一天被绘制时触发。
	/// </summary>
	public delegate void EventDayItemCreating( object source, EventDayItemArgs e );
}
