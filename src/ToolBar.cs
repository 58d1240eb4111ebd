/*
 * A server control that renders a row of Buttons with their drop-down menus and turns a client
 * click into an ItemClick event carrying the button's Tag. It also serves its own client scripts:
 * CreateChildControls registers two script tags that point back at the current page with a query
 * key, and OnInit answers such a request from an embedded resource and ends the response.
 * SaveViewState packs each button's state and the style settings into a nine-slot array, which
 * LoadViewState unpacks in the same order to recreate the buttons.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Text;

namespace ElteFen.Web
{
	public class ToolBar:WebControl,IPostBackEventHandler
	{

		#region private vars.
		/// <summary>
		/// Button uses ButtonStyleName as its cell class, so renaming it changes both the CSS below
		/// and the rendered cells.
		/// </summary>
		public const string ButtonStyleName="ButtonStyle";
		public const string ButtonStyleHoverName="ButtonStyleHover";
		public const string MenuStyleName="MenuStyle";
		public const string MenuHoverStyleName="MenuHoverStyle";
		private const string barscriptTag="__barscript";
		private const string basescriptTag="__basescript";
		/// <summary>
		/// Query-string key whose value tells OnInit which script to send back.
		/// </summary>
		private const string getscripttag="__webcontrolgetscript";

		private string mButtonHoverStyle;
		private string mButtonStyle;
		private string mMenuHoverStyle;
		private string mMenuStyle;
		private ButtonCollection mButtons;
		private int mButtonHeight;
		private int mButtonWidth;
		private int mMenuWidth;
		#endregion



		public ToolBar()
		{
			// Defaults: buttons 32 by 32 px, menus 200 px wide.
			mButtonHeight=32;
			mButtonWidth=32;
			mMenuWidth=200;
			mButtons=new ButtonCollection(this);
		}

		protected override void LoadViewState(object savedState)
		{
			object[] varData=(object[])savedState;
			base.LoadViewState(varData[0]);
			Button oneButton;
			foreach(object one in (ArrayList)varData[1]) 
			{
				oneButton=new Button();
				// Set before the button loads, so its rebuilt menu items bind to this toolbar.
				oneButton.Bar=this;
				oneButton.LoadViewState(one);
				Buttons.Add(oneButton);
			}
			ButtonStyle=(string)varData[2];
			ButtonHoverStyle=(string)varData[3];
			ButtonHeight=(int)varData[4];
			ButtonWidth=(int)varData[5];
			MenuStyle=(string)varData[6];
			MenuHoverStyle=(string)varData[7];
			MenuWidth=(int)varData[8];

		}

		protected override object SaveViewState()
		{
			ArrayList tbuttons=new ArrayList();
			foreach(Button one in Buttons) 
			{
				tbuttons.Add(one.SaveViewState());
			}
			// LoadViewState reads slots 0 to 8 in this order: base state, buttons, ButtonStyle,
			// ButtonHoverStyle, ButtonHeight, ButtonWidth, MenuStyle, MenuHoverStyle, MenuWidth.
			return new object[] {base.SaveViewState(),tbuttons,ButtonStyle,ButtonHoverStyle,ButtonHeight,ButtonWidth,MenuStyle,MenuHoverStyle,MenuWidth};
		}

		protected override void RenderChildren(HtmlTextWriter writer)
		{
			// An empty toolbar writes nothing; otherwise each button sits in its own cell of one
			// row, ahead of any regular child controls.
			if (Buttons.Count>0) 
			{
				writer.Write("<TABLE  cellPadding=\"0\" border=\"0\" cellSpacing=\"0\">");
				writer.Write("<TR>");
				foreach(Button one in Buttons) 
				{
					writer.Write("<td>");
					one.Reader(writer);
					writer.Write("</td>");
				}
				writer.Write("</TR>");
				writer.Write("</TABLE>");
			}
			base.RenderChildren(writer);
		}

		public string GetButtonStyle() 
		{
			StringBuilder result=new StringBuilder();
			result.Append(@"<style>");
			result.Append("." + ToolBar.ButtonStyleName + "{");
			// With ButtonStyle 'color:red' and the defaults this gives cursor:
			// hand;color:red;height:32px;width:32px;
			result.Append("cursor: hand;" + ButtonStyle + ";height:" + ButtonHeight + "px;width:" + ButtonWidth + "px;");
			result.Append(@"}");
			result.Append("." + ToolBar.ButtonStyleHoverName + "{");
			result.Append("cursor: hand;" + ButtonHoverStyle + ";height:" + ButtonHeight + "px;width:" + ButtonWidth + "px;");
			result.Append("}</style>");
			return result.ToString();
		}


		public string GetMenuStyle() 
		{
			StringBuilder result=new StringBuilder();
			result.Append(@"<style>");
			result.Append("." + ToolBar.MenuStyleName + "{");
			// Menu rows are a fixed 22 px high, the same figure Button.GetMenuHeight counts per
			// item.
			result.Append("cursor: hand;" + MenuStyle + ";height:22px;width:" + MenuWidth + "px");
			result.Append(@"}");
			result.Append("." + ToolBar.MenuHoverStyleName + "{");
			result.Append("cursor: hand;" + MenuHoverStyle + ";height:22px;width:" + MenuWidth + "px");
			result.Append("}</style>");
			return result.ToString();
		}	

		/// <summary>
		/// 生成子控件。
		/// </summary>
		protected override void CreateChildControls()
		{
			base.CreateChildControls();
			// Blocks are registered by key, so several toolbars on one page add each block once.
			Page.RegisterClientScriptBlock("__buttonsyle",GetButtonStyle());
			// The path is attribute-encoded because it is placed inside the src attribute.
			Page.RegisterClientScriptBlock(barscriptTag,"<script language=javascript src=\"" + HttpUtility.HtmlAttributeEncode(Page.Request.Path) + "?"+getscripttag+"="+barscriptTag+"\"></script>");
			Page.RegisterClientScriptBlock(basescriptTag,"<script language=javascript src=\"" + HttpUtility.HtmlAttributeEncode(Page.Request.Path) + "?"+getscripttag+"="+basescriptTag+"\"></script>");
		}

		private void GetScriptStream(string tag)
		{
			string resourceName="";
			// Any tag other than barscriptTag selects the base script resource.
			if (tag==barscriptTag) 
			{
				resourceName="ElteFen.Web.ToolBar.js";
			}
			else
			{
				resourceName="ElteFen.Web.Jscript.js";
			}
			Stream stream=this.GetType().Assembly.GetManifestResourceStream(resourceName);
			StreamReader reader = new StreamReader(stream);
			Page.Response.Clear();
			Page.Response.Write(reader.ReadToEnd());
			reader.Close();
			Page.Response.Flush();
			// Ending the response stops page processing, so only the script text is sent.
			Page.Response.End();
		}


		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}

		protected override void OnInit(EventArgs e)
		{
			// Checked before base.OnInit so a script request is answered before the rest of the
			// page lifecycle.
			if (Page.Request.QueryString[getscripttag]!=null) 
			{
				GetScriptStream(Page.Request.QueryString[getscripttag]);
			}
			base.OnInit (e);
		}

		#region IPostBackEventHandler 成员

		/// <summary>
		/// ASP.NET calls this for the postback that Button.GetPostScript raises; the argument is
		/// that button's Tag.
		/// </summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			ItemClickArgs e=new ItemClickArgs();
			e.ItemTag=eventArgument;
			OnItemClick(e);

		}

		#endregion


		protected virtual void OnItemClick(ItemClickArgs e) 
		{
			if (ItemClick !=null)
			{
				ItemClick(this,e);
			}
		}

		#region events
		public event EventToolBarItemClick ItemClick;
		#endregion

		#region public properites

		public string ButtonHoverStyle 
		{
			get{return mButtonHoverStyle;}
			set{mButtonHoverStyle=value;}
		}

		public string ButtonStyle 
		{
			get{return mButtonStyle;}
			set{mButtonStyle=value;}
		}

		public string MenuHoverStyle 
		{
			get{return mMenuHoverStyle;}
			set{mMenuHoverStyle=value;}
		}

		public string MenuStyle 
		{
			get{return mMenuStyle;}
			set{mMenuStyle=value;}
		}
		
		public int ButtonHeight
		{
			get{return mButtonHeight;}
			set{mButtonHeight=value;}
		}

		public int ButtonWidth 
		{
			get{return mButtonWidth;}
			set{mButtonWidth=value;}
		}

		public int MenuWidth
		{
			get{return mMenuWidth;}
			set{mMenuWidth=value;}
		}

		public ButtonCollection Buttons
		{
			get{return mButtons;}
		}
		#endregion
	}

}
