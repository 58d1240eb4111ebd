/*
 * Builds a paging bar with a page list, a page-size list and first, previous, next and last links,
 * and tells subscribers which page to show. All paging state lives in view state, and setting
 * RecordCount or PageSize recomputes PageCount through DefaultPageInfo. Each link or list change
 * updates PageIndex or PageSize, then RaiseChangePageIndex stores a new ChangePageArgs in PageInfo
 * and raises ChangePageIndex. FilterData can then cut a DataTable down to that page, and the bar
 * is rebuilt at render.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.CompilerServices;


//*******************************************************************
//
//          数据分页用的工具条控件
//
///*******************************************************************

namespace ElteFen.Web
{
	public class PaginationBar :WebControl,INamingContainer
	{
		private EventChangePageIndex mChangePageIndex;
		private DropDownList		c_PageIndex;
		private	DropDownList		c_PageSize;
		private	LinkButton			c_First;
		private	LinkButton			c_Last;
		private	LinkButton			c_Next;
		private	LinkButton			c_Previ;

		public PaginationBar()
		{
		}

		protected virtual void OnChangePageIndex(ChangePageArgs e)
		{
			// The arguments are kept in view state before handlers run, so PageInfo holds the last
			// requested page on later postbacks.
			PageInfo = e;

			if(mChangePageIndex != null)
			{
				//引发CHANGEPAGEINDEX事件
				mChangePageIndex(this,e);
			}
		}

		public void Open()
		{
			RaiseChangePageIndex();
		}
		
		private void DefaultPageInfo()
		{
			if(PageSize>0)
			{
				// Rounds up: 45 records at 10 a page give 45 % 10 = 5, so 4 + 1 = 5 pages, while
				// 40 records give exactly 4.
				PageCount =RecordCount % PageSize >0 ? RecordCount/PageSize + 1 :RecordCount / PageSize;
				// Fewer records can leave PageIndex past the last page.
				if(PageIndex > PageCount && PageCount > 0)
					PageIndex = PageCount;
			}	
			else
			{
				// A page size of 0, the last choice in the size list, leaves one page index and no
				// page count.
				PageIndex = 1;
				PageCount  = 0;
			}
		}

		//出发CHANGINGPAGEINDEX事件
		private void RaiseChangePageIndex()
		{
			ChangePageArgs e = new ChangePageArgs();
			e.PageSize = PageSize;
			e.PageIndex = PageIndex;
			OnChangePageIndex(e);
		}


		protected override void Render(HtmlTextWriter output)
		{
			// Rebuilding here lets the lists, the total and the enabled links show PageIndex and
			// PageSize as this request's click handlers left them.
			CreateChildControls();
			
			base.Render (output);
		}

		public void Refresh()
		{
			RaiseChangePageIndex();
		}
		
		protected override void CreateChildControls()
		{
			base.CreateChildControls ();
			
			CreateControl();
		}
		
		private void CreateControl()
		{
			// The bar can be built more than once per request, here and again from Render, so old
			// children are dropped first.
			Controls.Clear();
			//初使化对象

			c_PageSize = new DropDownList();
			c_PageSize.ID ="_PageSize";
			c_PageSize.AutoPostBack = true;
			
			c_PageIndex = new DropDownList();
			c_PageIndex.ID ="_PageIndex";
			// The page list is rebuilt from PageIndex and PageCount each time, so it keeps no view
			// state of its own, which would not fit a list of another length.
			c_PageIndex.EnableViewState = false;
			c_PageIndex.AutoPostBack = true;

			c_PageIndex.SelectedIndexChanged +=new EventHandler(PageIndex_SelectedIndexChanged);
			c_PageSize.SelectedIndexChanged +=new EventHandler(PageSize_SelectedIndexChanged);


			c_PageSize.Items.Add(new ListItem("10","10"));
			c_PageSize.Items.Add(new ListItem("15","15"));
			c_PageSize.Items.Add(new ListItem("20","20"));
			c_PageSize.Items.Add(new ListItem("30","30"));
			c_PageSize.Items.Add(new ListItem("50","50"));
			c_PageSize.Items.Add(new ListItem("全部","0"));
			
			
			for(int i=0;i<c_PageSize.Items.Count;i++)
			{
				// The option whose value equals PageSize is selected, so 20 picks the third one;
				// every value parses as an integer.
				if(PageSize == int.Parse(c_PageSize.Items[i].Value))
					c_PageSize.SelectedIndex = i;
			}
			
			// With PageCount 0 the page list stays empty.
			if(PageCount>0)
			{
				for(int i=1;i<=PageCount;i++)
				{
					c_PageIndex.Items.Add(new ListItem(i.ToString(),i.ToString()));
				}
				// PageIndex lies between 1 and PageCount, as DefaultPageInfo keeps it.
				c_PageIndex.SelectedIndex = PageIndex - 1;
			}
			
			// Fixed IDs let each rebuilt link match the postback of the link with the same ID in
			// the last rendering.
			c_First =new LinkButton();
			c_First.ID="t3";

			c_First.Click +=new EventHandler(First_Click);
			c_First.CssClass = CssClass ;
			c_First.Text="首页";
			
			c_Last =new LinkButton();
			c_Last.ID="T4";

			c_Last.Click +=new EventHandler(Last_Click);
			c_Last.CssClass = CssClass ;
			c_Last.Text="尾页";
			
			c_Next =new LinkButton();
			c_Next.ID="T5";
			
			c_Next.Click +=new EventHandler(Next_Click);
			c_Next.CssClass = CssClass;
			c_Next.Text="下一页";
			
			c_Previ =new LinkButton();
			c_Previ.ID="T6";
			c_Previ.Click +=new EventHandler(Previ_Click);
			c_Previ.CssClass = CssClass ;
			c_Previ.Text="上一页";

			//建立分页条并定义风格
			Table tTable=new Table();
			setControlStyle(c_First,c_Last,c_Next,c_Previ,tTable);
			tTable.CssClass = CssClass ;
			tTable.Width=Unit.Parse("100%") ;
				  
			TableRow tr1=new TableRow();
			tr1.Width=Unit.Parse("100%");

			// AddCell returns the new cell's index for the next line to fill. The row reads:
			// label, page list, total, spacer, size label, size list, spacer, then the four links.
			int cellCounter=0;
			cellCounter=AddCell(tr1);			
			tr1.Cells[cellCounter].Text="页数:" ;
				  
			cellCounter=AddCell(tr1);			   
			tr1.Cells[cellCounter].Controls.Add(c_PageIndex);

			cellCounter=AddCell(tr1);			   
			tr1.Cells[cellCounter].Text="共" + PageCount + "页";
				  
			cellCounter=AddCell(tr1);		
			tr1.Cells[cellCounter].Width=Unit.Parse("10");				
				  
			cellCounter=AddCell(tr1);			   
			tr1.Cells[cellCounter].Text="分页记录数";
				  
			cellCounter=AddCell(tr1);			   
			tr1.Cells[cellCounter].Controls.Add(c_PageSize);

			cellCounter=AddCell(tr1);		
			tr1.Cells[cellCounter].Width=Unit.Parse("10");	

			cellCounter=AddCell(tr1);			   
			tr1.Cells[cellCounter].Controls.Add(c_First);
				  
			cellCounter=AddCell(tr1);			   
			tr1.Cells[cellCounter].Controls.Add(c_Previ);
				  
			cellCounter=AddCell(tr1);			   
			tr1.Cells[cellCounter].Controls.Add(c_Next);

			cellCounter=AddCell(tr1);			   
			tr1.Cells[cellCounter].Controls.Add(c_Last);
				  
			tTable.Rows.Add(tr1);

			//设置record的指定
			if(PageIndex == 1) 				
			{
				c_First.Enabled=false;
				c_Previ.Enabled=false;
			}
			 
			// On the last page Next and Last are off; with a single page the first-page check
			// applies too, so all four links are off.
			if(PageIndex == PageCount)
			{
				c_Last.Enabled=false;
				c_Next.Enabled=false;
			}

			// With every record on one page, or with no records, the links and the page list are
			// all off.
			if(PageSize == 0 || RecordCount == 0)
			{
				c_First.Enabled = false;
				c_Previ.Enabled = false;
				c_Last.Enabled =  false;
				c_Next.Enabled  = false;
				c_PageIndex.Enabled = false;
			}

			//添加表格控件到controls集合
			Controls.Add(tTable);
		}

		// Mono's TableCellCollection.Add returns the new count rather than the new cell's index,
		// so the index is taken from the count on both runtimes.
		private static int AddCell(TableRow row)
		{
			row.Cells.Add(new TableCell());
			return row.Cells.Count-1;
		}

		//下页
		private void Next_Click(object sender, EventArgs e)
		{
			//改变CHANGINGPAGEINDEX事件
			PageIndex += 1; 
			// Each navigation handler moves PageIndex and raises the event; the subscriber loads
			// the data and the bar is redrawn at render.
			RaiseChangePageIndex();
		}

		//上页
		private void Previ_Click(object sender, EventArgs e)
		{
			//改变CHANGINGPAGEINDEX事件
			PageIndex -= 1; 
			RaiseChangePageIndex();
		}
		//首页
		private void First_Click(object sender, EventArgs e)
		{
			//改变CHANGINGPAGEINDEX事件
			PageIndex = 1; 
			RaiseChangePageIndex();
		}
		//尾页
		private void Last_Click(object sender, EventArgs e)
		{
			//改变CHANGINGPAGEINDEX事件
			PageIndex = PageCount; 
			RaiseChangePageIndex();
		}
		
		private void PageIndex_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The list values are the 1-based page numbers, so the value is the page itself.
			PageIndex = int.Parse(c_PageIndex.SelectedItem.Value);
			
			RaiseChangePageIndex();
		}

		private void PageSize_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The PageSize setter also returns to page 1 and recomputes PageCount before the event
			// is raised.
			PageSize = int.Parse(c_PageSize.SelectedItem.Value);
			
			RaiseChangePageIndex();
		}
		
		//批量设置控件的风格
		private void setControlStyle(params WebControl[] pControls)
		{
			foreach(WebControl tWebControl in pControls)
			{
				tWebControl.CssClass = CssClass;
				tWebControl.ForeColor = ForeColor;
				tWebControl.BackColor = BackColor;
			}
		}
		
		//定义一个过滤DATATABLE集合的方法
		public DataView FilterData(DataTable pTable,ChangePageArgs e)
		{
			// Marks the page's rows deleted in the given table, and the view shows only deleted
			// rows. Page 3 at size 10 marks rows 20 to 29, stopping early at the table's end. A
			// size of 0 returns a view of the whole table. The passed table is changed.
			DataView dvView=new DataView(pTable);
			if(e.PageSize != 0)
			{
				int startIndex =(e.PageIndex - 1) * e.PageSize ;
				int endIndex = startIndex+e.PageSize ;
				for(int i=startIndex;i<endIndex;i++)
				{
					if(i >= pTable.Rows.Count)
						break;
					// A new row would be removed outright by Delete, so it is accepted first.
					pTable.Rows[i].AcceptChanges();
					pTable.Rows[i].Delete();
				}
				dvView.RowStateFilter = DataViewRowState.Deleted;
			}
			return dvView;
		}

		public ChangePageArgs PageInfo
		{
			// Null until the event has been raised once.
			get{return ViewState["PageInfo"] as ChangePageArgs;}
			set{ViewState["PageInfo"] = value;}
		}

		
		public int RecordCount
		{
			get{ return ViewState["RecordCount"] == null?0:(int)ViewState["RecordCount"];}
			// Each new count recomputes PageCount and may pull PageIndex back to the last page.
			set{ViewState["RecordCount"] = value;
				DefaultPageInfo();}
		}
		
		public int PageIndex
		{
			get{ return ViewState["PageIndex"] == null?1:(int)ViewState["PageIndex"];}
			set{ViewState["PageIndex"] = value;}
		}

		protected int PageCount
		{
			get{ return ViewState["PageCount"] == null?0:(int)ViewState["PageCount"];}
			set{ViewState["PageCount"] = value;}
		}
		
		protected int PageSize
		{
			get{ return ViewState["PageSize"] == null?10:(int)ViewState["PageSize"];}
			set{ViewState["PageSize"] = value;
				PageIndex=1;
				DefaultPageInfo();}
		}
		//*************************************************************
		//
		// PaginationBar使用者必须注册此事件到其WEBFORM的对应的处理方法上
		//
		//**************************************************************

		public event EventChangePageIndex ChangePageIndex
		{
			// Synchronized add and remove lock the bar while the handler list changes.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{mChangePageIndex += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{mChangePageIndex -= value;}
		}

	}
}
