namespace ElteFen.Web.Scripts
{
	/// <summary>
	/// CloseWindow 的摘要说明。
	/// </summary>
	public class CloseWindow:ScriptAdapter
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public  CloseWindow()
		{

		}
		/// <summary>
		/// 返回调用 window.close执行脚本
		/// </summary>
		/// <returns></returns>
		public override string Execute()
		{
			return GetParent()+"window.close();";
		}
	}
}
