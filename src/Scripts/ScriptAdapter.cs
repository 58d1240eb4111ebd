/*
 * Base for script builders; GetParent gives a 'parent.' prefix when Parent is true, so the script
 * targets the parent window.
 */
namespace ElteFen.Web.Scripts
{
	public abstract class ScriptAdapter:IExecuteScript
	{
		private bool mParent;
		/// <summary>
		/// 返回执行的脚本。
		/// </summary>
		public abstract string Execute();

		public ScriptAdapter()
		{
			mParent=false;
		}

		protected string GetParent()
		{
			if (Parent) 
			{
				return "parent.";
			}
			return "";
		}

		#region public properties
		public bool Parent
		{
			get{return mParent;}
			set{mParent=value;}
		}
		#endregion
	}
}
