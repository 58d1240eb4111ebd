// Base script of the ElteFen.Web controls, served by ToolBar beside ToolBar.js: the general
// helpers that the controls' scripts use.

// Gives an element's position on the page as {left, top}, adding up the offsets of the element
// and of each of its offset parents.
function __GetPosition(element)
{
	var left=0;
	var top=0;
	while (element!=null)
	{
		left+=element.offsetLeft;
		top+=element.offsetTop;
		element=element.offsetParent;
	}
	return {left:left,top:top};
}
