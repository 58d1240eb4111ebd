using System.Web.UI;
using System.Text;
namespace ElteFen.Web.Scripts
{
	/// <summary>
	/// RegisterScript 的摘要说明。
	/// 脚本锁定方法
	/// </summary>
	public class RegisterScript
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public RegisterScript()
		{
		}

		/// <summary>
		/// 当Control触发的OnClick时执行Scrips脚本。
		/// </summary>
		/// <param name="control"></param>
		/// <param name="scripts"></param>
		public static void RegiOnClick(IAttributeAccessor control,params IExecuteScript[] scripts)
		{
			RegiScript(control,"OnClick",scripts);	
		}

		/// <summary>
		/// 为服务端控件的指定事件注册脚本
		/// </summary>
		/// <param name="control"></param>
		/// <param name="tag"></param>
		/// <param name="scripts"></param>
		public static void RegiScript(IAttributeAccessor control,string tag,params IExecuteScript[] scripts)
		{
			string oldScript=control.GetAttribute(tag);
			if(oldScript==null)
			{
				control.SetAttribute(tag,GetScript(scripts));
			}
			else
			{
				control.SetAttribute(tag,oldScript+";"+GetScript(scripts));
			}			
		}
		/// <summary>
		/// 返回脚本内容,params 字符串
		/// </summary>
		/// <param name="scripts"></param>
		/// <returns></returns>
		public static string GetScript(params IExecuteScript[] scripts)
		{
			StringBuilder scriptstr=new StringBuilder();
			if(scripts!=null)
			{
				foreach(IExecuteScript script in scripts)
				{
					scriptstr.Append(script.Execute());
				}
			}
			return scriptstr.ToString();
		}
        /// <summary>
        /// 注册脚本方法
        /// </summary>
        /// <param name="page"></param>
        /// <param name="tag"></param>
        /// <param name="scripts"></param>
		public static void RegiPageClient(Page page,string tag,params IExecuteScript[] scripts)
		{
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), tag, "<Script>" + GetScript(scripts) + "</Script>");
		}
        /// <summary>
        /// 注册脚本方法
        /// </summary>
        /// <param name="page"></param>
        /// <param name="tag"></param>
        /// <param name="scripts"></param>
        public static void RegiPageStartup(Page page, string tag, params IExecuteScript[] scripts)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), tag, "<Script>" + GetScript(scripts) + "</Script>");
        }
		/// <summary>
		/// 控件屏蔽
		/// </summary>
		/// <param name="disabled"> </param>
		/// <param name="controls"></param>
		public static void ControlDisabled(bool disabled, params IAttributeAccessor[] controls)
		{
			if(!disabled)
				return;
			if(controls!=null&&controls.Length>0)
			{
				foreach(IAttributeAccessor control in controls)
				{	
					control.SetAttribute("disabled","disabled");
				}
			}
		}

        /// <summary>
        /// 获得解释方法
        /// </summary>
        /// <param name="page"></param>
        public static void GetScript(System.Web.UI.Page page)
        {
            System.IO.Stream stream = typeof(ShowModalDialog).Assembly.GetManifestResourceStream("ElteFen.Web.Scripts.AnalyseScript.js");
            System.IO.StreamReader reader = new System.IO.StreamReader(stream, Encoding.Default);
            string analyse = "<Script>" + reader.ReadToEnd() + "</Script>";
            reader.Close();
            page.ClientScript.RegisterClientScriptBlock(page.GetType(), "__Anyalyse", analyse);
        }
	}
}
