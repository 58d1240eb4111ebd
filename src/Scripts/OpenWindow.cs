/*
 * Builds a window.open call that opens OpenPage in a new non-resizable window, 400 by 400 unless
 * Height and Width are changed. Parameters become a query string that is assembled in JavaScript,
 * so Element and Select values are read from the page when the script runs, not when it is built.
 */
using System.Text;

namespace ElteFen.Web.Scripts
{
	/// <summary>
	/// OpenWindow 的摘要说明。
	/// </summary>
	public class OpenWindow:ScriptAdapter
	{

		private const string _Window="window.open({0},'','height={1},width={2},resizable=no,status=no,scrollbars=yes');";
		private int mHeight;
		private int mWidth;
		private string mOpenPage;
		private ParameterCollection mParameters;
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="page"></param>
		public OpenWindow(string page)
		{
			mHeight=400;
			mWidth=400;
			mParameters=new ParameterCollection();
			OpenPage=page;
		}
		/// <summary>
		/// 返回脚本
		/// </summary>
		/// <returns></returns>
		public override string Execute()
		{
			return GetParent()+string.Format(_Window,GetPage(),Height,Width)+";";
		}

		private string GetPage()
		{
			// Example with Parent off: page "a.aspx", a plain parameter id=5 and an Element
			// parameter n bound to box txt give 'a.aspx'+'?'+'id=5'+'&'+'n=' +
			// document.all('txt').value.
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
					if(Parameters[i].Element==ElementType.Element)
						pair="'"+Parameters[i].Name+"=' + "+parent+"document.all('"+Parameters[i].Value+"').value";
					else if(Parameters[i].Element == ElementType.Select)
						pair="'"+Parameters[i].Name+"=' + "+parent+"__getSeletedButton(" + parent +"document.all('"+Parameters[i].Value+"'))";
					else
						pair="'"+Parameters[i].Name+"="+Parameters[i].Value+"'";

					// The first pair is joined with ?, every later one with &.
					if(i == 0)
						scriptstr.Append("+'?'+"+pair);
					else
						scriptstr.Append("+'&'+"+pair);
				}
				return scriptstr.ToString();
			}
		}

		#region 属性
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

		public string OpenPage
		{
			set{mOpenPage=value;}
			get{return mOpenPage;}
		}
		public ParameterCollection Parameters
		{
			get{return mParameters;}
		}
		#endregion
	}
}
