/*
 * Keeps a typed list of ReturnElement objects on CollectionBase. Each method passes straight to
 * the inner list, and the indexer casts items back to ReturnElement.
 */
using System;
using System.Collections;

namespace ElteFen.Web.Scripts
{
	public class ReturnElementCollections : CollectionBase
	{
		public ReturnElementCollections()
		{
		}

		public int Add(ReturnElement value)
		{
			return(List.Add(value));
		}

		public int IndexOf(ReturnElement value)
		{
			return(List.IndexOf(value));
		}

		public void Insert(int index, ReturnElement value)
		{
			List.Insert(index, value);
		}

		public void Remove(ReturnElement value)
		{
			List.Remove(value);
		}

		public bool Contains(ReturnElement value)
		{
			return(List.Contains(value));
		}

		public ReturnElement this[int index]
		{
			get {return ( ReturnElement ) List[index];}
			set {List[index] = value;}
		}
	}
}
