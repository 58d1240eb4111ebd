/*
 * Builds a script line showing a browser alert, optionally on the parent window, with the message
 * escaped for a single-quoted JavaScript string.
 */
using System.Text;

namespace ElteFen.Web.Scripts
{
	public class AlertMessage:ScriptAdapter
	{
		#region private vars
		private string mMessage;
		#endregion
		public AlertMessage(string message)
		{
			mMessage=message;
		}

		public override string Execute()
		{
			return GetParent()+"window.alert('"+EncodeJsString(mMessage)+"');";
		}

		internal static string EncodeJsString(string value)
		{
			if (value==null)
			{
				return "";
			}
			StringBuilder sb=new StringBuilder(value.Length);
			foreach(char c in value)
			{
				if (c=='\\'||c=='\''||c=='"'||c=='<'||c=='>'||c=='&'||c<' '||c=='\u2028'||c=='\u2029')
				{
					sb.AppendFormat("\\u{0:x4}",(int)c);
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
