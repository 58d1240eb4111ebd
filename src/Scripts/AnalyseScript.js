// Client helpers of ElteFen.Web.Scripts, registered by RegisterScript.GetScript(page).

// Gives the value of key in text, the string that ReturnValues writes ("id=1;name=a;"), or ""
// when the key is not there.
function __AnalyseString(key,text)
{
	var items=String(text).split(";");
	for (var i=0;i<items.length;i++)
	{
		var at=items[i].indexOf("=");
		if (at>0&&items[i].substring(0,at)==key)
		{
			return items[i].substring(at+1);
		}
	}
	return "";
}

// Gives the value of the checked button of a radio group, as document.all gives it for the
// group's name (one button, or a list of them), or "" when none is checked.
function __getSeletedButton(element)
{
	if (element.length==undefined)
	{
		return element.checked?element.value:"";
	}
	for (var i=0;i<element.length;i++)
	{
		if (element[i].checked)
		{
			return element[i].value;
		}
	}
	return "";
}
