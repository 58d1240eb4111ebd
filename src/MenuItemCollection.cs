/*
 * Typed list of MenuItem bound to one ToolBar: Add and Insert stamp that toolbar onto each item
 * before storing it.
 */
using System;

namespace ElteFen.Web
{
	public class MenuItemCollection:System.Collections.CollectionBase
	{
		private ToolBar mToolBar;
		public MenuItemCollection(ToolBar bar)
		{
			mToolBar=bar;
		}

		public int Add(MenuItem value)
		{
			value.Bar=mToolBar;
			return(List.Add(value));
		}
		public int IndexOf(MenuItem value)
		{
			return(List.IndexOf(value));
		}

		public void Insert(int index, MenuItem value)
		{
			value.Bar=mToolBar;
			List.Insert(index, value);
		}
		public void Remove(MenuItem value)
		{
			 List.Remove(value);
		}

		public Boolean Contains(MenuItem value)
		{
			return(List.Contains(value));
		}

		public MenuItem this[int index]
		{
			get{return((MenuItem)(List[index]));}
			// The setter stores the item without assigning its Bar, unlike Add and Insert.
			set{List[index]=value;}
		}
	}
}
