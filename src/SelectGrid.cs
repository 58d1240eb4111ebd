/*
 * Adds a radio or checkbox column to a DataGrid so rows can be picked in the browser and read back
 * on postback. During binding, each row's StateColumn cell gets an input whose value joins that
 * row's SelectValueFields. Every input shares the name SelectControlID, so the form posts the
 * picks under one key. In multi mode the checkbox IDs gather in MultiControls and are written at
 * prerender for the header's select-all box.
 */
using System;
using System.Web.UI;
using System.Web;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Collections;

namespace	ElteFen.Web
{
	public class SelectGrid : DataGrid
	{
		private int mStateColumn;
		private SelectMode mSelectType;
		private string mSelectValueFields;
		private string mMultiControls;
		
		/// <summary>
		/// Subclasses can clear this to leave the state column cells untouched during binding.
		/// </summary>
		protected bool OutputState ;
		
		public SelectGrid()
		{
			mStateColumn = 0;
			mSelectType = SelectMode.None;
			mSelectValueFields ="";
			mMultiControls = "";
			OutputState = true;
		}

		protected override void CreateChildControls()
		{
			base.CreateChildControls ();
		}

		protected override void OnItemDataBound(DataGridItemEventArgs e)
		{
			base.OnItemDataBound (e);
      
			if (Site != null&&Site.DesignMode)
      		return;

			if(!OutputState)
				return;

			TableCell t = e.Item.Cells[StateColumn];
			
			// Data rows have an index of 0 or more, while header, footer and pager items have a
			// negative one.
			if(e.Item.ItemIndex >=0)
			{
				string v ="";
				
				//分析数据字段所对应的值
				string[] ss= SelectValueFields.Split(';');
				if(ss.Length>0 && SelectType != SelectMode.None)
				{
					
					// Fields are split on ';' and their values joined with '|', so fields
					// "Id;Code" with Id 7 and Code "X" give "7|X".
					if(ss.Length == 1)
					{
						v = DataBinder.Eval(e.Item.DataItem,ss[0]).ToString();
					}
					else
					{
						for(int i=0;i<ss.Length;i++)
						{
							if(i==0)
							{
								v = DataBinder.Eval(e.Item.DataItem,ss[0]).ToString();
							}
							else
							{
								v = v + "|" + DataBinder.Eval(e.Item.DataItem,ss[i]).ToString();
							}
						}
					}
				}

				switch (SelectType)
				{
					case SelectMode.None:
						break;

					case SelectMode.Single :
						// Every radio shares one name, so only one row can be picked; the value is
						// HTML-encoded, and the ID adds the row index.
						t.Text = string.Format("<INPUT id=\"{2}\" type=\"radio\" value =\"{0}\" name =\"{1}\">",
							HttpUtility.HtmlEncode(v),
							SelectControlID,
							SelectControlID + e.Item.ItemIndex);
						break;

					case SelectMode.Multi :
						t.Text = string.Format("<INPUT id=\"{2}\" type=\"checkbox\" value=\"{0}\" name=\"{1}\">",
							HttpUtility.HtmlEncode(v),
							SelectControlID,
							SelectControlID + e.Item.ItemIndex);

						// MultiControls gathers checkbox IDs as a comma list, starting afresh at
						// row 0, so three rows give
						// __Select<ClientID>0,__Select<ClientID>1,__Select<ClientID>2.
						if(e.Item.ItemIndex ==0)
							MultiControls = SelectControlID + e.Item.ItemIndex;
						else
							MultiControls = MultiControls + "," + SelectControlID + e.Item.ItemIndex;
						break;
					
					default :	break;
				}
			}
			else
			{
				// The header box's click passes the box itself and the grid's ID list variable to
				// SelectAll.
				if(SelectType == SelectMode.Multi)
					t.Text = "<input type=\"checkbox\" onclick=\"" + "SelectAll(this," + SelectControlID + "_input)\">";
			}
			
		}

		protected override object SaveViewState()
		{
			// LoadViewState reads this array by position, so both must keep the same order.
			object[] obj = new object[]{base.SaveViewState(),
										    StateColumn,
											SelectType,
											SelectValueFields,
											MultiControls};
			return obj;
		}

		protected override void LoadViewState(object savedState)
		{
			object[] obj = (object[]) savedState;

			base.LoadViewState (obj[0]);
			StateColumn = (int) obj[1];
			SelectType = (SelectMode)obj[2];
			SelectValueFields =(string)obj[3];
			MultiControls =(string)obj[4];
		}

		protected override void OnDataBinding(EventArgs e)
		{
			// The state column shows only when a select mode is set.
			if(SelectType==SelectMode.None)
			{
				if(Columns.Count>0)
					Columns[StateColumn].Visible = false;
			}
			else
			{
				if(Columns.Count>0)
					Columns[StateColumn].Visible = true;
			}
			
			// Cleared so the ID list holds only the rows of this binding.
			MultiControls ="" ;
			base.OnDataBinding (e);
		}

		protected override void OnPreRender(EventArgs e)
		{
			if(SelectType == SelectMode.Multi)
			{
				//向页面写入表格中Checkbox多选的的javascript
				Stream stream = typeof(SelectGrid).Assembly.GetManifestResourceStream("ElteFen.Web.SelectGridScript.txt");
				StreamReader reader = new StreamReader(stream);
				string script = reader.ReadToEnd();
				reader.Close();

				Page.RegisterStartupScript("___selectgridscript",script);

				this.Page.RegisterStartupScript("___mulitselectscript"+SelectControlID,
					string.Format("<script>var {0}='{1}';</script>",
					                SelectControlID + "_input",
									MultiControls));
			}

			base.OnPreRender (e);
		}
		
		public int StateColumn
		{
			get{return mStateColumn;}
			set{mStateColumn = value;}
		}

		public SelectMode SelectType
		{
			get{return mSelectType;}
			set{mSelectType = value;}
		}

		public string SelectValueFields
		{
			get{return mSelectValueFields;}
			set{mSelectValueFields = value;}
		}

		[
		Browsable(false)
		]
		public System.Collections.IList SelectValueItems
		{
			get
			{
				// One item for each posted box, so a value that contains a comma stays whole.
				// Returns null when nothing was posted.
				return Page.Request.Form.GetValues(SelectControlID);
			}
		}

		protected string MultiControls
		{
			get{return mMultiControls;}
			set{mMultiControls = value;}
		}

		[
		Browsable(false)
		]
		public string SelectControlID
		{
			// Built from ClientID, so each grid on a page has its own input name.
			get{return "__Select" + ClientID;}
		}
	}
}
