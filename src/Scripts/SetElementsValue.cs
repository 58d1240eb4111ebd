/*
 * Builds a script that assigns values to page elements found by id through document.all, one
 * assignment per Element in the order of Elements. Element.GetScript escapes both id and value
 * with AlertMessage.EncodeJsString, and Execute prefixes each assignment with 'parent.' when
 * Parent is set. It keeps its own Parent flag and prefix logic rather than deriving from
 * ScriptAdapter.
 */
using System;
using System.Collections;
using System.Text;

namespace ElteFen.Web.Scripts
{
	public class SetElementsValue:IExecuteScript
	{
		private bool mParent;
		private ElementCollections mElements;
		public SetElementsValue()
		{
			mParent=false;
			mElements=new ElementCollections();
		}

		#region public class

		/// <summary>
		/// Typed list of Element with no check for null or duplicate ids; two Elements with one id
		/// give two assignments, and the later one runs last.
		/// </summary>
		public class ElementCollections:CollectionBase 
		{
			public ElementCollections()
			{
			}

			public int Add(Element value)
			{
				return(List.Add(value));
			}
			public int IndexOf(Element value)
			{
				return(List.IndexOf(value));
			}

			public void Insert(int index, Element value)
			{
				List.Insert(index, value);
			}
			public void Remove(Element value)
			{
				List.Remove(value);
			}

			public Boolean Contains(Element value)
			{
				return(List.Contains(value));
			}

			public Element this[int index]
			{
				get{return((Element)(List[index]));}
				set{List[index]=value;}
			}
		}
		#endregion

		#region public class

		public class Element
		{
			private string mID;
			private string mValue;
			public Element(string id,string value)
			{
				this.ID=id;
				this.Value=value;
			}

			public string GetScript()
			{
				// Each assignment ends in a newline; id a with value x gives
				// document.all('a').value='x'; and a newline.
				return "document.all('"+AlertMessage.EncodeJsString(ID)+"').value='"+AlertMessage.EncodeJsString(Value)+"';\n";
			}

			#region element properties
			public string ID
			{
				get{return mID;}
				set{mID=value;}
			}
			public string Value
			{
				get{return mValue;}
				set{mValue=value;}
			}
			#endregion
			
			
		}
		#endregion


		/// <summary>
		/// The script alone, without script tags, as the other IExecuteScript classes give it; with no
		/// elements it is ";". Each assignment gets the "parent." prefix when Parent is set.
		/// </summary>
		public string Execute()
		{
			StringBuilder sb=new StringBuilder();
			foreach(Element one in Elements) 
			{
				// With Parent set this becomes parent.document.all(...), reaching the parent
				// window's elements.
				sb.Append(GetParent()+one.GetScript());
			}
			return sb.ToString()+";";
		}


		private string GetParent() 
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
		public ElementCollections Elements
		{
			get{return mElements;}
		}

		#endregion
	}
}
