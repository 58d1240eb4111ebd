namespace ElteFen.Web
{
	public interface IPostBack
	{
		/// <summary>
		/// 是不是回发服务器
		/// </summary>
		bool IsPostBack
		{set;get;}

		/// <summary>
		/// 返回Post脚本
		/// </summary>
		/// <returns></returns>
		string GetPostScript();
	}
}
