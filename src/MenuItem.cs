/*
 * Renders one toolbar menu entry as a full-width HTML table whose row handlers call functions on
 * the parent window, or as a thin dimgray separator line when the entry's name is "-". When
 * IsPostBack is set, the post back script goes through the page of Bar and carries this item's Tag
 * as the event argument. The click script appends parent.__ToolBar_MenuClick() after the base
 * class click script.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ElteFen.Web
{
	/// <summary>
	/// 工具条的菜单项。不能在单独使用该对象。
	/// 2004-4-27
	/// </summary>
	public class MenuItem : Button
	{
		/// <summary>
		/// 构造函数空参数
		/// </summary>
		public MenuItem() :base(){}

		/// <summary>
		/// 构造函数 设置菜单名称
		/// </summary>
		/// <param name="name"></param>
		public MenuItem(string name) : base()
		{
			Name = name;
		}

		/// <summary>
		/// 返回 IPostBack接口的GetPostScript方法
		/// </summary>
		/// <returns></returns>
		public override string GetPostScript()
		{
			if(IsPostBack)
			{                
				
				// The leading semicolon lets this be appended after any preceding script, and
				// Bar's post back event receives this item's Tag as its argument.
				return ";parent."+Bar.Page.GetPostBackClientEvent(Bar,this.Tag);
			}
			return "";
		}

		/// <summary>
		/// 重载 IHtmlRender接口 Reader方法
		/// </summary>
		/// <param name="writer"></param>
		protected override void OnReaderHtml(HtmlTextWriter writer)
		{
			// A name of "-" draws a separator: a 1-pixel dimgray cell between two 4-pixel cells,
			// with no handlers attached, so it can't be clicked.
			if(Name=="-")
			{
				writer.Write("<TABLE width=\"100%\" style=\""+Bar.MenuStyle+"\"  cellPadding=\"0\" border=\"0\" cellSpacing=\"0\">");
				writer.Write("<TR>");
				writer.Write("<td width=\"4\">");
				writer.Write("</td>");
				writer.Write("<td width=\"96%\" HEIGHT=\"1\" bgColor=\"dimgray\"></td>");
				writer.Write("<td width=\"4\">");
				writer.Write("</td>");
				writer.Write("</TR>");
				writer.Write("</TABLE>");
			}
			else
			{
				writer.Write("<TABLE width=\"100%\"  cellPadding=\"0\" border=\"0\" cellSpacing=\"0\">");
				writer.Write("<TR "+GetEnableStyle()+" onmousemove=\""+GetMoverScript()+"\" id=\""+GetID()+"\" class=\""+ToolBar.MenuStyleName+"\" onclick=\""+GetClickScript()+"\" onmouseover=\""+GetOverScript()+"\" onmouseout=\""+GetOutScript()+"\">");
				// The empty 16-pixel first cell indents the entry's name.
				writer.Write("<td width=\"16\"></td>");
				writer.Write("<TD>");
				writer.Write(Name);
				writer.Write("</TD>");
				writer.Write("</TR>");
				writer.Write("</TABLE>");
			}
		}

		/// <summary>
		/// 基类的覆盖方法。
		/// </summary>
		/// <returns></returns>
		protected override string GetOverScript()
		{
			return "parent.__ToolBar_MenuOver(this);";
		}

		/// <summary>
		/// 获得鼠标进入菜单项事件的脚本
		/// </summary>
		/// <returns></returns>
		protected override string GetMoverScript()
		{
			return "parent.__ToolBar_ItemMove()";
		}

		/// <summary>
		/// 重载基类的方法。
		/// </summary>
		/// <returns></returns>
		protected override string GetOutScript()
		{
			// Menu entries run nothing on mouse out.
			return "";
		}

		/// <summary>
		/// 重载基类的方法。
		/// </summary>
		/// <returns></returns>
		protected override string GetClickScript()
		{
			// A disabled entry gets an empty click script, so neither the base click script nor
			// the parent menu call runs.
			if(!Enabled) return "";
			return base.GetClickScript()+";parent.__ToolBar_MenuClick();";
		}


	}
}
