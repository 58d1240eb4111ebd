<%@ Page Language="C#" ContentType="text/html; charset=utf-8" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="ElteFen.Web" %>
<%@ Import Namespace="ElteFen.Web.Scripts" %>
<%@ Register TagPrefix="ef" Namespace="ElteFen.Web" Assembly="ElteFen.Web" %>
<script runat="server">
	// The example page of ElteFen.Web: every control and script helper, used as a page uses them.

	DataTable MakeTable()
	{
		DataTable table=new DataTable();
		table.Columns.Add("Id",typeof(int));
		table.Columns.Add("Name",typeof(string));
		for(int i=1;i<=25;i++)
		{
			table.Rows.Add(i,i%5==0?"Smith, Ann "+i:"Name "+i);
		}
		return table;
	}

	ElteFen.Web.MenuItem MakeItem(string name,string tag,bool enabled)
	{
		ElteFen.Web.MenuItem item=new ElteFen.Web.MenuItem(name);
		item.IsPostBack=true;
		item.Tag=tag;
		item.Enabled=enabled;
		return item;
	}

	void Page_Load(object sender,EventArgs e)
	{
		if(!IsPostBack)
		{
			ElteFen.Web.Button save=new ElteFen.Web.Button("Save");
			save.IsPostBack=true;
			save.Tag="save";
			Bar1.Buttons.Add(save);
			ElteFen.Web.Button edit=new ElteFen.Web.Button("Edit");
			Bar1.Buttons.Add(edit);
			edit.Menus.Add(MakeItem("Copy","copy",true));
			edit.Menus.Add(new ElteFen.Web.MenuItem("-"));
			edit.Menus.Add(MakeItem("Paste","paste",false));
			edit.Menus.Add(MakeItem("Cut","cut",true));
			ElteFen.Web.Button delete=new ElteFen.Web.Button("Delete");
			delete.IsPostBack=true;
			delete.Tag="delete";
			delete.Enabled=false;
			Bar1.Buttons.Add(delete);

			Pager1.RecordCount=25;
			Pager1.Open();
			Grid2.DataSource=Grid3.DataSource=new DataView(MakeTable(),"Id<=3","",DataViewRowState.CurrentRows);
			Grid2.DataBind();
			Grid3.DataBind();
		}

		StringWriter text=new StringWriter();
		HtmlTextWriter writer=new HtmlTextWriter(text);
		for(int i=0;i<3;i++)
		{
			DayItem day=new DayItem(new DateTime(2026,12,17).AddDays(i));
			if(i==1)
			{
				day.Text="Today";
				day.Attributes["bgcolor"]="yellow";
			}
			day.Reader(writer);
		}
		Days.Text="<table border=\"1\"><tr>"+text+"</tr></table>";

		RegisterScript.GetScript(this);
		RegisterScript.RegiOnClick(AlertButton,new AlertMessage("Hello from ElteFen.Web"),new NotPost());
		RegisterScript.RegiOnClick(ConfirmButton,new MessageBox("Post back?\nThe form is sent again."));
		RegisterScript.RegiOnClick(CloseButton,new CloseWindow());
		OpenWindow open=new OpenWindow("Default.aspx");
		open.Parameters.Add(new ElteFen.Web.Scripts.Parameter("id","7"));
		open.Parameters.Add(new ElteFen.Web.Scripts.Parameter("name","Note",ElementType.Element));
		open.Parameters.Add(new ElteFen.Web.Scripts.Parameter("pick","Pick",ElementType.Select));
		RegisterScript.RegiOnClick(OpenButton,open);
		ShowModalDialog dialog=new ShowModalDialog("Container.aspx","Pick.aspx");
		dialog.Parameters.Add(new ElteFen.Web.Scripts.Parameter("id","7"));
		dialog.Parameters.Add(new ElteFen.Web.Scripts.Parameter("name","Note",ElementType.Element));
		dialog.Parameters.Add(new ElteFen.Web.Scripts.Parameter("pick","Pick",ElementType.Select));
		dialog.ReturnElements.Add(new ReturnElement("ReturnId","id"));
		dialog.ReturnElements.Add(new ReturnElement("ReturnName","name"));
		RegisterScript.RegiOnClick(DialogButton,dialog);
		RegisterScript.ControlDisabled(true,ReturnId,ReturnName);
	}

	void Bar1_ItemClick(object source,ItemClickArgs e)
	{
		Result.Text="ItemClick: "+e.ItemTag;
	}

	void Pager1_ChangePageIndex(object sender,ChangePageArgs e)
	{
		Grid1.DataSource=Pager1.FilterData(MakeTable(),e);
		Grid1.DataBind();
		Result.Text="Page "+e.PageIndex+", size "+e.PageSize;
	}

	void Selection_Click(object sender,EventArgs e)
	{
		Result.Text="Selected: "+Show(Grid1.SelectValueItems)+"; "+Show(Grid2.SelectValueItems)+"; "+Show(Grid3.SelectValueItems);
	}

	string Show(IList items)
	{
		return items==null?"null":"["+string.Join("][",(string[])items)+"]";
	}

	void Upload_Click(object sender,EventArgs e)
	{
		string path=Path.Combine(Path.GetTempPath(),Up1.FieldName);
		Result.Text="Upload: "+Up1.FieldName+" "+Up1.Extension+" "+Up1.Length+" bytes, saved "+Up1.SaveFile(path)
			+" to "+path+": "+HttpUtility.HtmlEncode(System.Text.Encoding.UTF8.GetString(Up1.FileBytes));
	}

	void Confirm_Click(object sender,EventArgs e)
	{
		Result.Text="Confirmed";
		SetElementsValue fill=new SetElementsValue();
		fill.Elements.Add(new SetElementsValue.Element("Note","Filled after the postback"));
		RegisterScript.RegiPageStartup(this,"fill",fill);
		RegisterScript.RegiPageStartup(this,"confirmed",new AlertMessage("Posted back"));
	}
</script>
<html>
<head><title>ElteFen.Web example</title>
<style>[disabled]{color:gray} td{padding:2px 6px}</style>
</head>
<body>
<form id="Form1" runat="server" enctype="multipart/form-data">
<ef:LockLocation id="Lock1" runat="server" />
<h3>ToolBar</h3>
<ef:ToolBar id="Bar1" runat="server" ButtonWidth="60" ButtonStyle="background:#eee" ButtonHoverStyle="background:#9cf" MenuWidth="120" MenuStyle="background:white;font-size:13px" MenuHoverStyle="background:#9cf;font-size:13px" OnItemClick="Bar1_ItemClick" />
<p>Last postback: <asp:Label id="Result" runat="server" /></p>
<h3>PaginationBar and SelectGrid</h3>
<ef:SelectGrid id="Grid1" runat="server" SelectType="Multi" SelectValueFields="Id;Name" StateColumn="0" AutoGenerateColumns="false">
<Columns><asp:TemplateColumn /><asp:BoundColumn DataField="Id" HeaderText="Id" /><asp:BoundColumn DataField="Name" HeaderText="Name" /></Columns>
</ef:SelectGrid>
<ef:PaginationBar id="Pager1" runat="server" OnChangePageIndex="Pager1_ChangePageIndex" />
<ef:SelectGrid id="Grid2" runat="server" SelectType="Multi" SelectValueFields="Id" StateColumn="0" AutoGenerateColumns="false">
<Columns><asp:TemplateColumn /><asp:BoundColumn DataField="Name" HeaderText="Multi" /></Columns>
</ef:SelectGrid>
<ef:SelectGrid id="Grid3" runat="server" SelectType="Single" SelectValueFields="Id" StateColumn="0" AutoGenerateColumns="false">
<Columns><asp:TemplateColumn /><asp:BoundColumn DataField="Name" HeaderText="Single" /></Columns>
</ef:SelectGrid>
<asp:Button id="Selection" runat="server" Text="Show selection" OnClick="Selection_Click" />
<h3>UpFile</h3>
<ef:UpFile id="Up1" runat="server" Width="300" />
<asp:Button id="Upload" runat="server" Text="Upload" OnClick="Upload_Click" />
<h3>DayItem</h3>
<asp:Literal id="Days" runat="server" />
<h3>Scripts</h3>
Name <input type="text" id="Note" name="Note" value="Ann" />
Pick <input type="radio" name="Pick" value="x" checked="checked" />x <input type="radio" name="Pick" value="y" />y
Returned <input type="text" id="ReturnId" runat="server" /> <input type="text" id="ReturnName" runat="server" /><br />
<input type="button" id="AlertButton" runat="server" value="Alert" />
<asp:Button id="ConfirmButton" runat="server" Text="Confirm and post" OnClick="Confirm_Click" />
<input type="button" id="OpenButton" runat="server" value="Open window" />
<input type="button" id="DialogButton" runat="server" value="Modal dialog" />
<input type="button" id="CloseButton" runat="server" value="Close window" />
<div style="height:1200px"></div>
</form>
</body>
</html>
