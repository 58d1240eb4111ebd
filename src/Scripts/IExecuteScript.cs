namespace ElteFen.Web.Scripts
{
	public enum ElementType{None,Element,Select}
	/// <summary>
	/// 脚本执行接口。
	/// </summary>
	public interface IExecuteScript
	{
		

		/// <summary>
		/// 获取执行脚本。
		/// </summary>
		/// <returns></returns>
		string Execute();

		/// <summary>
		/// 是不是在Parent Frame之上执行脚本。
		/// </summary>
		bool Parent
		{set;get;}
	}
}
