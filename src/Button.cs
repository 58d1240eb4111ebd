/*
 * Renders one toolbar button as a one-cell HTML table with client-side mouse handlers, followed by
 * a hidden drop-down DIV when it has menu items. Bar must be set before rendering, since the
 * scripts read Bar.Page, Bar.MenuWidth and Bar.GetMenuStyle. SaveViewState and LoadViewState
 * round-trip the menu items and five settings through a six-slot array whose order both must
 * share. A click runs ClientScript, then, if IsPostBack is set, posts back to the toolbar with Tag
 * as the argument.
 */
using System;
using System.Collections;
using System.Web.UI;

namespace ElteFen.Web

{
	public class Button:IPostBack,IExecuteScript,IStateManager,IHtmlRender
	{
		private string mClientScript;
		private bool mIsPostBack;
		private bool mIsTrackingViewState;
		private MenuItemCollection mMenus;
		private ToolBar mBar;
		private string mName;
		private string mTag;
		private bool mEnabled;
		/// <summary>
		/// Created once by GetDivID, so the DIV and the show-menu script name the same id.
		/// </summary>
		private string mDivID;
		public Button()
		{
			mClientScript="";
			mIsPostBack=false;
			mIsTrackingViewState=false;
			mTag="";
			mEnabled=true;
			mDivID=null;
		}
		public Button(string name):this()
		{
			Name=name;
		}
		public virtual string GetPostScript()
		{
			if (IsPostBack) 
			{
				// The leading ';' separates this call from ClientScript when GetClickScript joins
				// them; the postback targets the ToolBar, not the button.
				return ";"+Bar.Page.GetPostBackClientEvent(Bar,Tag);
			}
			return "";
		}
		#region IStateManager 成员

		public void TrackViewState()
		{
			mIsTrackingViewState=true;
		}

		public object SaveViewState()
		{
			ArrayList menuListSave=new ArrayList();
			foreach(MenuItem one in Menus) 
			{
				menuListSave.Add(one.SaveViewState());
			}
			// Slot order must match the casts in LoadViewState: menus, ClientScript, IsPostBack,
			// Name, Tag, Enabled.
			return new object[] {menuListSave,ClientScript,IsPostBack,Name,Tag,Enabled};
		}

		public void LoadViewState(object state)
		{
			object[] viewData=(object[])state;
			MenuItem oneItem;
			foreach(object  one in (ArrayList)viewData[0]) 
			{
				oneItem=new MenuItem();
				// Bar is assigned before each item loads, so Bar must already be set, as
				// ToolBar.LoadViewState does.
				oneItem.Bar=Bar;
				oneItem.LoadViewState(one);
				Menus.Add(oneItem);
			}
			ClientScript=(string)viewData[1];
			IsPostBack=(bool)viewData[2];
			Name=(string)viewData[3];
			Tag=(string)viewData[4];
			Enabled=(bool)viewData[5];
		}
		#endregion

		#region IHtmlRender 成员

		public void Reader(HtmlTextWriter writer)
		{
			OnReaderHtml(writer);
		}

		#endregion
		protected virtual void OnReaderHtml(HtmlTextWriter writer)
		{
			writer.Write("<TABLE  cellPadding=\"0\" border=\"0\" cellSpacing=\"0\">");
			writer.Write("<TR>");
			// The class is the shared ButtonStyleName whose CSS ToolBar.GetButtonStyle emits; the
			// id comes from GetID, a fresh GUID on each render.
			writer.Write("<TD "+GetEnableStyle()+" onmousemove=\""+GetMoverScript()+"\" id=\""+GetID()+"\" vAlign=\"middle\" align=\"center\" class=\""+ToolBar.ButtonStyleName+"\" onclick=\""+GetClickScript()+"\" onmouseover=\""+GetOverScript()+"\" onmouseout=\""+GetOutScript()+"\">");
			writer.Write(Name);
			writer.Write("</TD>");
			writer.Write("</TR>");
			writer.Write("</TABLE>");
			this.CreateSubMenu(writer);			
		}

		private void CreateSubMenu(HtmlTextWriter writer)
		{
			if (Menus.Count>0)
			{
				// Starts hidden and absolutely placed; GetOverScript shows it by this id.
				writer.Write("<DIV width=\"100%\" id=\""+GetDivID()+"\" style=\"DISPLAY: none; VISIBILITY: hidden;POSITION: absolute;\">");
				writer.Write("<TABLE  style=\"BORDER-RIGHT: black 1px solid; BORDER-TOP: black 1px solid; BORDER-LEFT: black 1px solid; BORDER-BOTTOM: black 1px solid;\" cellPadding=\"0\" border=\"0\" cellSpacing=\"0\" width=\"100%\">");
				writer.Write("<TR>");
				writer.Write("<td>");
				foreach(MenuItem one in Menus) 
				{
					// Reassigned before each item renders, so items use this button's current
					// toolbar.
					one.Bar=Bar;
					one.Reader(writer);
				}
				writer.Write("</td>");
				writer.Write("</TR>");
				writer.Write("</TABLE>");
				writer.Write("</DIV>");
			}
		}

		private string GetDivID()
		{
			if (mDivID==null)
			{
				Guid one=System.Guid.NewGuid();
				// Gives '__' followed by 32 hex digits.
				mDivID="__"+one.ToString().Replace("-","");
			}
			return mDivID;
		}

		protected virtual string GetOverScript() 
		{
			string result="__ToolBar_ButtonOver(this);";
			if (Menus.Count>0) 
			{
				// Passes the DIV, the toolbar's MenuWidth, the height from GetMenuHeight and the
				// menu CSS block to the client function.
				result+="__Toolbar_ShowMenu(this,document.all('"+GetDivID()+"'),"+Bar.MenuWidth+"," + GetMenuHeight() +",'" + Bar.GetMenuStyle() +"')";
			}
			return result;
		}

		protected virtual string GetClickScript()
		{
			if (!Enabled) 
			{
				return "";
			}
			// ClientScript comes first so it runs before any postback call.
			return this.ClientScript+GetPostScript();
		}

		protected virtual string GetMoverScript()
		{
			return "__ToolBar_ItemMove()";
		}
		protected virtual string GetOutScript()
		{
			return "__ToolBar_ButtonOut();";
		}

		protected string GetID()
		{
			Guid one=System.Guid.NewGuid();
			return "item_"+one.ToString().Replace("-","");
		}

		private int GetMenuHeight()
		{
			int result=0;
			// A separator (Name '-') adds 1 pixel and other items 22, plus 2 at the end: two items
			// and a separator give 22+1+22+2=47.
			foreach(MenuItem one in Menus) 
			{
				if (one.Name=="-")
				{
					result+=1;
				}
				else
				{
					result+=22;
				}
			}
			return result+2;
		}
		#region Properties
		public string ClientScript 
		{
			get{return mClientScript;}
			set{mClientScript=value;}
		}
		public bool IsPostBack 
		{
			get{return mIsPostBack;}
			set{mIsPostBack=value;}
		}

		public bool IsTrackingViewState
		{
			get{return mIsTrackingViewState;}
		}
		public MenuItemCollection Menus
		{
			get
			{
				if (mMenus==null)
				{
					// Bound to the Bar current at first read; the collection stamps that toolbar
					// on every later Add or Insert.
					mMenus=new MenuItemCollection(Bar);
				}
				return mMenus;
			}
		}
		public ToolBar Bar
		{
			get{return mBar;}
			set{mBar=value;}
		}
		public string Name
		{
			get{return mName;}
			set{mName=value;}
		}

		public string Tag
		{
			get{return mTag;}
			set{mTag=value;}
		}

		public bool Enabled 
		{
			get{return mEnabled;}
			set{mEnabled=value;}
		}

		protected string GetEnableStyle()
		{
			if (!Enabled) 
			{
				return " disabled=\"disabled\" ";
			}
			return "";
		}
		#endregion
	}
}
