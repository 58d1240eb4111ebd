// Script of the ToolBar control. Button cells call the __ToolBar_ functions on hover and click.
// An open menu's rows live in a frame of their own inside the page, so they call them through
// "parent.". Uses __GetPosition from the base script, Jscript.js.

var __ToolBar_Button=null;	// the button cell shown with the hover style
var __ToolBar_Row=null;		// the menu row shown with the hover style
var __ToolBar_Frame=null;	// the frame that holds the open menu
var __ToolBar_Inside=false;	// the pointer is on a button or on the open menu

// Gives the element the hover class, and the one that had it before its normal class back. A
// disabled cell or row keeps its style, as it does nothing when clicked. Returns the element
// now shown with the hover class.
function __ToolBar_Hover(before,element,normal,hover)
{
	__ToolBar_ItemMove();
	if (element.getAttribute("disabled")!=null)
	{
		return before;
	}
	if (before!=null)
	{
		before.className=normal;
	}
	element.className=hover;
	return element;
}

function __ToolBar_ButtonOver(button)
{
	__ToolBar_Button=__ToolBar_Hover(__ToolBar_Button,button,"ButtonStyle","ButtonStyleHover");
}

function __ToolBar_ButtonOut()
{
	if (__ToolBar_Button!=null)
	{
		__ToolBar_Button.className="ButtonStyle";
		__ToolBar_Button=null;
	}
	__ToolBar_Leave();
}

function __ToolBar_ItemMove()
{
	__ToolBar_Inside=true;
}

// The pointer has left a button or the menu: the menu closes unless the pointer is back on
// either of them a moment later.
function __ToolBar_Leave()
{
	__ToolBar_Inside=false;
	window.setTimeout(function()
	{
		if (!__ToolBar_Inside)
		{
			__ToolBar_MenuClick();
		}
	},300);
}

// Opens the menu under the button: the frame gets the menu style block and the rows of the
// button's hidden DIV, and takes the given size.
function __Toolbar_ShowMenu(button,div,width,height,style)
{
	if (__ToolBar_Frame==null)
	{
		__ToolBar_Frame=document.createElement("iframe");
		__ToolBar_Frame.frameBorder="0";
		__ToolBar_Frame.scrolling="no";
		__ToolBar_Frame.style.position="absolute";
		__ToolBar_Frame.onmouseenter=__ToolBar_ItemMove;
		__ToolBar_Frame.onmouseleave=__ToolBar_Leave;
		document.body.appendChild(__ToolBar_Frame);
	}
	var position=__GetPosition(button);
	__ToolBar_Frame.style.left=position.left+"px";
	__ToolBar_Frame.style.top=(position.top+button.offsetHeight)+"px";
	__ToolBar_Frame.style.width=width+"px";
	__ToolBar_Frame.style.height=height+"px";
	__ToolBar_Frame.style.display="block";
	__ToolBar_Row=null;
	var menu=__ToolBar_Frame.contentWindow.document;
	menu.open();
	menu.write("<html><head>"+style+"</head><body style=\"margin:0\">"+div.innerHTML+"</body></html>");
	menu.close();
}

function __ToolBar_MenuOver(row)
{
	__ToolBar_Row=__ToolBar_Hover(__ToolBar_Row,row,"MenuStyle","MenuHoverStyle");
}

// Closes the open menu.
function __ToolBar_MenuClick()
{
	if (__ToolBar_Frame!=null)
	{
		__ToolBar_Frame.style.display="none";
	}
}
