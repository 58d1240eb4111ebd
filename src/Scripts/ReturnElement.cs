/*
 * Builds a script line that sets the element with ID to the result of __AnalyseString for Key and
 * getvalue, both reached through the parent prefix.
 */
namespace ElteFen.Web.Scripts
{
	public class ReturnElement
	{
		private string mID;
		private string mKey;

		public ReturnElement(string id,string key)
		{
			ID = id;
			Key= key;
		}

		public string GetScript(string parent)
		{
			return parent + "document.all('" + ID + "').value=" + parent + "__AnalyseString('" + Key + "',getvalue);";
		}

		public string ID
		{
			get{return mID;}
			set{mID = value;}
		}

		public string Key
		{
			get{return mKey;}
			set{mKey =value;}
		}
	}
}
