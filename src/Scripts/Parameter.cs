/*
 * Holds one named value with an ElementType, which stays None when a constructor leaves it unset.
 * The properties only store and return their fields.
 */
namespace ElteFen.Web.Scripts
{
	public class Parameter
	{
		private	string			mName;
		private	string			mValue;
		private	ElementType		mElement = ElementType.None;

		public Parameter()
		{
		}

		public Parameter(string name,string value)
		{
			Name = name;
			Value = value;
		}

		public Parameter(string name,string value,ElementType element)
		{
			Name = name;
			Value = value;
			Element = element;
		}

		public string Name
		{
			get
			{
				return mName;
			}
			set
			{
				mName = value;
			}
		}

		public string Value
		{
			get
			{
				return mValue;
			}
			set
			{
				mValue = value;
			}
		}

		public ElementType Element
		{
			get
			{
				return mElement;
			}
			set
			{
				mElement = value;
			}
		}
	}
}
