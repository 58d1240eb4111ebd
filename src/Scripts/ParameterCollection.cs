/*
 * Keeps a typed list of Parameter objects on CollectionBase. Each method passes straight to the
 * inner list, so order and duplicates are kept as added.
 */
using System;
using System.Collections;

namespace ElteFen.Web.Scripts
{
	public class ParameterCollection : CollectionBase
	{
		public ParameterCollection()
		{
		}

		public int Add(Parameter value)
		{
			return(List.Add(value));
		}

		public int IndexOf(Parameter value)
		{
			return(List.IndexOf(value));
		}

		public void Insert(int index, Parameter value)
		{
			List.Insert(index, value);
		}

		public void Remove(Parameter value)
		{
			List.Remove(value);
		}

		public bool Contains(Parameter value)
		{
			return(List.Contains(value));
		}

		public Parameter this[int index]
		{
			get {return ( Parameter ) List[index];}
			set {List[index] = value;}
		}
	}
}
