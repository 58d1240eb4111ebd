/*
 * Posts a file through the example page's UpFile and checks the description, the saved copy and an
 * empty upload, then renders two UpFiles to check their field names.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.UI;
using Xunit;

namespace ElteFen.Web.Tests
{
	[Collection("site")]
	public class UpFileTests
	{
		private Site mSite;

		public UpFileTests(Site site)
		{
			mSite=site;
		}

		[Fact]
		public void PostedFileIsDescribedAndSaved()
		{
			string name="upfile-"+System.Guid.NewGuid().ToString("N")+".txt";
			string path=Path.Combine(Path.GetTempPath(),name);
			byte[] text=Encoding.UTF8.GetBytes("Hello, UpFile\n");
			FormPage page=new FormPage(mSite);
			page.Get();
			// The name is sent after a Windows path; the result names only the part after the last
			// backslash, saved in the temp directory.
			page.Post(new Dictionary<string,string>{{"Upload","Upload"}},"C:\\Users\\Ann\\"+name,text);
			// The page shows FieldName, Extension, Length, what SaveFile returned and FileBytes.
			Assert.Equal("Upload: "+name+" .txt 14 bytes, saved True to "+path+": Hello, UpFile\n",page.Text("Result"));
			Assert.Equal(text,File.ReadAllBytes(path));
			File.Delete(path);
			// An empty file is still described, but SaveFile reports False.
			page.Post(new Dictionary<string,string>{{"Upload","Upload"}},name,new byte[0]);
			Assert.StartsWith("Upload: "+name+" .txt 0 bytes, saved False",page.Text("Result"));
		}
	
		[Fact]
		public void TwoOnOnePageAreRenderedUnderNamesOfTheirOwn()
		{
			Page page=new Page();
			StringWriter text=new StringWriter();
			foreach(string id in new string[]{"A","B"})
			{
				UpFile one=new UpFile();
				one.ID=id;
				page.Controls.Add(one);
				// Each control sits in the page, so its field name takes its ID as prefix: A$File
				// and B$File.
				one.RenderControl(new HtmlTextWriter(text));
			}
			Assert.Contains("name=\"A$File\"",text.ToString());
			Assert.Contains("name=\"B$File\"",text.ToString());
		}
	}
}
