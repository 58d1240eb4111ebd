/*
 * Keeps a typed list of Button objects for one ToolBar on top of CollectionBase. Each button that
 * is added or inserted is tied to that bar.
 */
using System;
using System.Collections;

namespace ElteFen.Web
{
	public class ButtonCollection : CollectionBase
	{
		private ToolBar mToolBar;

		public ButtonCollection(ToolBar bar)
		{
			mToolBar = bar;
		}

		public int Add(Button value)
		{
			// The button is tied to the owning bar before it is stored, as Insert also does.
			value.Bar = mToolBar;
			return(List.Add(value));
		}

		public int IndexOf(Button value)
		{
			return(List.IndexOf(value));
		}

		public void Insert(int index, Button value)
		{
			value.Bar = mToolBar;
			List.Insert(index, value);
		}

		public void Remove(Button value)
		{
			List.Remove(value);
		}

		public bool Contains(Button value)
		{
			return(List.Contains(value));
		}

		public Button this[int index]
		{
			get {return ( Button ) List[index];}
			set {List[index] = value;}
		}
	}
}
