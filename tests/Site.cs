using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace ElteFen.Web.Tests
{
	/// <summary>
	/// The example page served by example/serve on free ports, with a headless Chromium beside it,
	/// shared by the page tests.
	/// </summary>
	public class Site:IDisposable
	{
		private Process mServe;
		public string Url;
		public Browser Browser;

		public Site()
		{
			string root=Root();
			int port=FreePort();
			ProcessStartInfo start=new ProcessStartInfo("bash",Path.Combine(root,"example","serve"));
			start.UseShellExecute=false;
			start.RedirectStandardOutput=true;
			start.EnvironmentVariables["PORT"]=port.ToString();
			start.EnvironmentVariables["FCGI_PORT"]=FreePort().ToString();
			mServe=Process.Start(start);
			mServe.BeginOutputReadLine();
			Url="http://127.0.0.1:"+port+"/Default.aspx";
			try
			{
				// The first request builds and compiles the page.
				for(int i=0;;i++)
				{
					try
					{
						new FormPage(this).Get();
						break;
					}
					catch(Exception)
					{
						if(i>=120||mServe.HasExited)
						{
							throw;
						}
						Thread.Sleep(1000);
					}
				}
				Browser=new Browser();
			}
			catch(Exception)
			{
				Stop();
				throw;
			}
		}

		public static string Root()
		{
			string dir=AppDomain.CurrentDomain.BaseDirectory;
			while(!File.Exists(Path.Combine(dir,"example","serve")))
			{
				dir=Path.GetDirectoryName(dir);
			}
			return dir;
		}

		public static int FreePort()
		{
			TcpListener listener=new TcpListener(IPAddress.Loopback,0);
			listener.Start();
			int port=((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public void Dispose()
		{
			Browser.Dispose();
			Stop();
		}

		// serve ends nginx and the FastCGI server when it is asked to stop.
		private void Stop()
		{
			Process.Start("kill",mServe.Id.ToString()).WaitForExit();
			mServe.WaitForExit(10000);
		}
	}

	[CollectionDefinition("site")]
	public class SiteCollection:ICollectionFixture<Site>
	{
	}

	/// <summary>
	/// The example page fetched and posted back as a browser's form does, keeping its hidden
	/// fields and selected options from one response to the next.
	/// </summary>
	public class FormPage
	{
		private static readonly HttpClient mClient=new HttpClient();
		private Site mSite;
		private Dictionary<string,string> mHidden=new Dictionary<string,string>();
		public string Html;

		public FormPage(Site site)
		{
			mSite=site;
		}

		public string Get()
		{
			return Read(mClient.GetAsync(mSite.Url).Result);
		}

		/// <summary>
		/// Posts the hidden fields with the given fields, and an optional file for the UpFile.
		/// </summary>
		public string Post(Dictionary<string,string> fields,string fileName=null,byte[] file=null)
		{
			MultipartFormDataContent content=new MultipartFormDataContent();
			foreach(KeyValuePair<string,string> one in mHidden)
			{
				if(!fields.ContainsKey(one.Key))
				{
					content.Add(new StringContent(one.Value),one.Key);
				}
			}
			foreach(KeyValuePair<string,string> one in fields)
			{
				content.Add(new StringContent(one.Value),one.Key);
			}
			if(fileName!=null)
			{
				content.Add(new ByteArrayContent(file),"Up1$File",fileName);
			}
			return Read(mClient.PostAsync(mSite.Url,content).Result);
		}

		public string PostBack(string target,string argument="")
		{
			return Post(new Dictionary<string,string>{{"__EVENTTARGET",target},{"__EVENTARGUMENT",argument}});
		}

		private string Read(HttpResponseMessage response)
		{
			Html=response.Content.ReadAsStringAsync().Result;
			Assert.True(response.IsSuccessStatusCode,Html);
			mHidden.Clear();
			foreach(Match one in Regex.Matches(Html,"<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\""))
			{
				mHidden[one.Groups[1].Value]=WebUtility.HtmlDecode(one.Groups[2].Value);
			}
			foreach(Match one in Regex.Matches(Html,"<select name=\"([^\"]+)\"[^>]*>\\s*(?:<option value[^>]*>[^<]*</option>\\s*)*<option selected=\"selected\" value=\"([^\"]*)\""))
			{
				mHidden[one.Groups[1].Value]=one.Groups[2].Value;
			}
			return Html;
		}

		/// <summary>
		/// The text of the span or element with this id.
		/// </summary>
		public string Text(string id)
		{
			return WebUtility.HtmlDecode(Regex.Match(Html,"id=\""+id+"\"[^>]*>([^<]*)<").Groups[1].Value);
		}
	}
}
