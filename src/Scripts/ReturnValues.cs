using System.Collections;
using System.Text;

namespace ElteFen.Web.Scripts
{
	/// <summary>
	/// ReturnValues 的摘要说明。
	/// </summary>
	public class ReturnValues : ScriptAdapter
	{
		// 存值。
		private Hashtable mValues;

		/// <summary>
		/// 构造函数
		/// </summary>
		public ReturnValues()
		{
			mValues=new Hashtable();
		}

		/// <summary>
		/// 添加返回值
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		public void Add(string key,string value)
		{
			mValues.Add(key,value);
		}


		/// <summary>
		/// 构造脚本。把各项以等号连接，每项后加分号，如"id=1;name=a;"，赋给window.returnValue。__AnalyseString按分号拆分。
		/// </summary>
		/// <returns></returns>
		public override string Execute()
		{
			StringBuilder str=new StringBuilder();

			foreach(object key in mValues.Keys)
			{
				str.Append(AlertMessage.EncodeJsString(key.ToString()+"="+mValues[key]+";"));
			}
			return "window.returnValue='"+str.ToString()+"';";
		}
	}
}
