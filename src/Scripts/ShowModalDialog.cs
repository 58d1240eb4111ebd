/*
 * Builds a showModalDialog call that opens PageContainer and passes the target page, with its own
 * query string, as the single pageurl value; the dialog is Height by Width pixels, 400 by 400 by
 * default. When ReturnElements is not empty, the dialog's return value is kept in getvalue, and
 * only if it isn't null does each element add its own script. Parent prefixes the window and
 * document references with "parent." so the script acts on the parent frame.
 */
using System.Text;
using System.Web;
using System.Web.UI;

namespace ElteFen.Web.Scripts
{
	/// <summary>
	/// 2004-04-26
	/// </summary>
	public class ShowModalDialog:IExecuteScript
	{
		public const string PageUrlTag="pageurl";

		private const string _Dialog="window.showModalDialog({0},'','dialogHeight: {1}px; dialogWidth: {2}px; edge: Raised; center: Yes; help: No; resizable: No; status: No;scroll:Yes;');";


		private bool mParent;
		private string mPageContainer;
		private string mOpenPage;
		private int mHeight;
		private int mWidth;
		private ReturnElementCollections mReturnElements;
		private ParameterCollection mParameters;

		/// <param name="pageContainer"></param>
		/// <param name="openPage"></param>
		public ShowModalDialog(string pageContainer,string openPage)
		{
			mParent=false;
			mHeight=400;
			mWidth=400;
			mReturnElements=new ReturnElementCollections();
			mParameters=new ParameterCollection();
			PageContainer=pageContainer;
			OpenPage=openPage;
		}

		private string GetParent()
		{
			if(Parent)
				return "parent.";
			else
				return "";
		}

		public string Execute()
		{
			// Example: container "c.aspx" and page "p.aspx" with no parameters give
			// 'c.aspx?pageurl='+'p.aspx'.
			string script="'"+PageContainer+"?"+PageUrlTag+"='+"+GetPage();
			script=string.Format(_Dialog,script,Height,Width);
			script=GetParent()+script;
			if(ReturnElements.Count>0)
			{
				// With return elements the result reads var
				// getvalue=window.showModalDialog(...);if(getvalue != null){...};, and each
				// element's script is given the same parent prefix.
				script="var getvalue="+script +";if(getvalue != null){";
				foreach(ReturnElement e in ReturnElements)
				{
					script+=e.GetScript(GetParent());
				}
				script+="}";
				return script+";";
			}
			else
				return script+";";
		}

		private string GetPage()
		{
			if(Parameters.Count==0)
				return "'"+OpenPage+"'";
			else
			{
				StringBuilder scriptstr=new StringBuilder();
				scriptstr.Append("'"+OpenPage+"'");
				string pair="";
				string parent=GetParent();
				for(int i=0;i<Parameters.Count;i++)
				{
					if(Parameters[i].Element == ElementType.Element)
						pair="'"+Parameters[i].Name+"=' + "+parent+"document.all('"+Parameters[i].Value+"').value";
					else 	if(Parameters[i].Element == ElementType.Select)
						pair="'"+Parameters[i].Name+"=' + "+parent + "__getSeletedButton(" + parent +"document.all('"+Parameters[i].Value+"'))";
					else
						pair="'"+Parameters[i].Name+"="+Parameters[i].Value+"'";

					// Unlike OpenWindow, the separators are URL-encoded to %3f and %26, so the
					// inner query string stays inside pageurl instead of becoming parameters of
					// PageContainer.
					if(i == 0)
						scriptstr.Append("+'"+HttpUtility.UrlEncode("?")+"'+"+pair);
					else
						scriptstr.Append("+'"+HttpUtility.UrlEncode("&")+"'+"+pair);
				}
				return scriptstr.ToString();
			}
		}


		#region 属性
		public bool Parent
		{
			set{mParent=value;}
			get{return mParent;}
		}

		public string PageContainer
		{
			set{mPageContainer=value;}
			get{return mPageContainer;}
		}

		public string OpenPage
		{
			set{mOpenPage=value;}
			get{return mOpenPage;}
		}

		public int Height
		{
			set{mHeight=value;}
			get{return mHeight;}
		}
	
		public int Width
		{
			set{mWidth=value;}
			get{return mWidth;}
		}

		public ReturnElementCollections ReturnElements
		{
			get{return mReturnElements;}
		}
		
		public ParameterCollection Parameters
		{
			get{return mParameters;}
		}
		#endregion
	}
}
