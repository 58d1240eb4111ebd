using System;

namespace ElteFen.Web.Scripts
{
	public class MessageBox : IExecuteScript
	{
		private	const	string	strMessage = "if(!confirm('{0}')) return false;";
		private		string	mMessage;

		public MessageBox(string message)
		{
			Message = message;
		}

		public string Execute()
		{
			// The message is escaped as AlertMessage escapes its own. Cancelling returns false and
			// stops the click, and Message must not be null.
			return string.Format(strMessage,AlertMessage.EncodeJsString(Message));
		}

		public string Message
		{
			get{return mMessage;}
			set{mMessage = value;}
		}

		public bool Parent
		{
			get{return false;}
			set{}
		}
	}
}
