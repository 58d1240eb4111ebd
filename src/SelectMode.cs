using System;

namespace ElteFen.Web
{
	/// <summary>
	///2004-4-26
	/// </summary>
	public enum SelectMode {None,Single,Multi}
}
