namespace ElteFen.Web
{

	/// <summary>
	/// 用户又选择了一天时触发此事件
	/// </summary>
	public delegate void EventDayChange( object source, EventDayChangeArgs e );
}
