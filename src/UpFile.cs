using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.ComponentModel;

namespace ElteFen.Web
{
	/// <summary>
	/// 上传文件控件。不能属性
	/// 2004-4-27
	/// </summary>
	public class UpFile : WebControl, INamingContainer
	{
		private HtmlInputFile file;
		
		/// <summary>
		/// 构造函数。空参数
		/// </summary>
		public UpFile()
		{
			file=new HtmlInputFile();
			// A fixed ID, so the input is rendered and read back on postback under one name.
			file.ID="File";
			file.Attributes.Add("runat","server");
			Controls.Add(file);
		}

		/// <summary>
		/// 保存文件
		/// </summary>
		/// <param name="pFileName">服务器文件名含路径</param>
		public bool SaveFile(string pFileName)
		{
			if(file.PostedFile.ContentLength<=0)
				return false;
			FileStream s=File.Open(pFileName,FileMode.Create,FileAccess.Write);
			byte[] bytes=FileBytes;
			s.Write(bytes,0,bytes.Length);
			s.Flush();
			s.Close();
			return true;
		}

		/// <summary>
		/// 重载 CreateChildControls
		/// </summary>
		protected override void CreateChildControls()
		{
			Controls.Clear();
			Controls.Add(file);
			file.Attributes.Add("style","width:100%");
			base.CreateChildControls ();
		}

		/// <summary>
		/// 重载 Render
		/// </summary>
		/// <param name="writer"></param>
		protected override void Render(HtmlTextWriter writer)
		{
			CreateChildControls();
			base.Render(writer);
		}

		/// <summary>
		/// 文件名
		/// </summary>
		[Browsable(false)]
		public string FieldName
		{
			get
			{
				if(file.PostedFile.FileName=="")
					return "";
				return Path.GetFileName(file.PostedFile.FileName);
			}
		}

		/// <summary>
		/// 扩展名
		/// </summary>
		[Browsable(false)]
		public string Extension
		{
			get
			{
				if(file.PostedFile.FileName=="")
					return "";
				return Path.GetExtension(file.PostedFile.FileName);
			}
		}
		/// <summary>
		/// 文件流
		/// </summary>
		[Browsable(false)]
		public Stream InputStream
		{
			get{ return file.PostedFile.InputStream;}
		}

		/// <summary>
		/// 文件byte数组
		/// </summary>
		[Browsable(false)]
		public byte[] FileBytes
		{
			get
			{
				// From the start of the file each time, read until all ContentLength bytes are in.
				file.PostedFile.InputStream.Position=0;
				return new BinaryReader(file.PostedFile.InputStream).ReadBytes(file.PostedFile.ContentLength);
			}
		}

		/// <summary>
		/// 大小
		/// </summary>
		[Browsable(false)]
		public int Length
		{
			get{return file.PostedFile.ContentLength;}
		}

		/// <summary>
		/// 用于需要表单的属性。有些控件在表单 pageheader属性上要加入的属性//由于表单默认不会是 Post 所以加入此处使之执行Post/
		/// </summary>
		public string FormAttrib
		{
			get
			{
				return "enctype=\"multipart/form-data\"";
			}
		}
	}
}
