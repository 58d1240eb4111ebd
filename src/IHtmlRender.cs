using System.Web.UI;

namespace ElteFen.Web
{
	public interface IHtmlRender
	{
		/// <summary>
		/// 呈现
		/// </summary>
		/// <param name="writer"></param>
		void Reader(HtmlTextWriter writer);
	}
}
