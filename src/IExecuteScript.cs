namespace ElteFen.Web
{
	/// <summary>
	/// 提供客户端脚本的接口。
	/// </summary>
	public interface IExecuteScript
	{
		/// <summary>
		/// 客户端脚本
		/// </summary>
		string ClientScript
		{set;get;}
	}
}
