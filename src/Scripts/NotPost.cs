namespace ElteFen.Web.Scripts
{
	/// <summary>
	/// NotPost 的摘要说明。
	/// </summary>
	public class NotPost:ScriptAdapter
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public NotPost()
		{
		}
		/// <summary>
		/// 执行脚本，返回false
		/// </summary>
		/// <returns></returns>
		public override string Execute()
		{
			return " return false;";
		}
	}
}
