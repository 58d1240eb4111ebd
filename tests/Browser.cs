/*
 * Starts a headless Chromium with a throwaway profile, finds the DevTools port it picks, connects
 * one WebSocket to its first page target and then exchanges JSON commands over that socket. Send
 * is the single path to the browser, and Eval, Open, Load and the mouse methods all build on it,
 * so calls must stay one at a time. Load relies on a window global that a new document lacks, and
 * dialogs are recorded in window.__dialogs, which the injected script sets up again in each new
 * document. Dispose closes the browser and removes the profile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace ElteFen.Web.Tests
{
	/// <summary>
	/// Headless Chromium driven through its DevTools protocol: load a page, run script in it, and
	/// move, press and release the mouse as a person does.
	/// </summary>
	public class Browser:IDisposable
	{
		private static readonly JavaScriptSerializer mJson=new JavaScriptSerializer();
		private Process mChromium;
		private string mProfile;
		private ClientWebSocket mSocket=new ClientWebSocket();
		/// <summary>
		/// Command ids count up from 1 so that Send can tell its own reply from events and other
		/// messages.
		/// </summary>
		private int mNextId;

		public Browser()
		{
			// A fresh profile directory for each instance; Chromium writes its DevToolsActivePort
			// file into it, which is how the chosen port is found.
			mProfile=Path.Combine(Path.GetTempPath(),Guid.NewGuid().ToString());
			Directory.CreateDirectory(mProfile);
			// Port 0 lets Chromium pick a free debugging port; stderr is redirected and then read
			// asynchronously so its pipe is drained.
			mChromium=Process.Start(new ProcessStartInfo("chromium","--headless --no-sandbox --disable-gpu --disable-quic --no-first-run "
				+"--disable-background-networking --disable-component-update --disable-sync --window-size=1000,1400 "
				+"--remote-debugging-port=0 --user-data-dir="+mProfile+" about:blank"){UseShellExecute=false,RedirectStandardError=true});
			mChromium.BeginErrorReadLine();
			string portFile=Path.Combine(mProfile,"DevToolsActivePort");
			// Waits up to 300 × 100 ms, about 30 s; if the file never appears, the read below
			// throws.
			for(int i=0;i<300&&!File.Exists(portFile);i++)
			{
				Thread.Sleep(100);
			}
			Thread.Sleep(200);
			// The first line of the file holds the port number.
			string port=File.ReadAllLines(portFile)[0];
			// /json/list returns the open targets; the first one of type "page" gets the socket.
			foreach(Dictionary<string,object> one in (object[])mJson.DeserializeObject(new WebClient().DownloadString("http://127.0.0.1:"+port+"/json/list")))
			{
				if((string)one["type"]=="page")
				{
					mSocket.ConnectAsync(new Uri((string)one["webSocketDebuggerUrl"]),CancellationToken.None).Wait();
					break;
				}
			}
			// Dialogs are recorded instead of shown, in every page loaded from now on.
			Send("Page.enable",new Dictionary<string,object>());
			Send("Page.addScriptToEvaluateOnNewDocument",new Dictionary<string,object>{{"source",
				"window.__dialogs=[];window.alert=function(m){__dialogs.push(m)};window.confirm=function(m){__dialogs.push(m);return true}"}});
		}

		/// <summary>
		/// Sends one command and blocks until the reply with the same id arrives, dropping every
		/// event or other reply read in between. A reply holding "error" throws; otherwise its
		/// "result" object is returned.
		/// </summary>
		public Dictionary<string,object> Send(string method,Dictionary<string,object> parameters)
		{
			int id=++mNextId;
			byte[] message=Encoding.UTF8.GetBytes(mJson.Serialize(new Dictionary<string,object>{{"id",id},{"method",method},{"params",parameters}}));
			mSocket.SendAsync(new ArraySegment<byte>(message),WebSocketMessageType.Text,true,CancellationToken.None).Wait();
			while(true)
			{
				// One message may come in several frames, which are appended until EndOfMessage.
				MemoryStream received=new MemoryStream();
				byte[] buffer=new byte[65536];
				WebSocketReceiveResult result;
				do
				{
					result=mSocket.ReceiveAsync(new ArraySegment<byte>(buffer),CancellationToken.None).Result;
					received.Write(buffer,0,result.Count);
				}
				while(!result.EndOfMessage);
				Dictionary<string,object> answer=(Dictionary<string,object>)mJson.DeserializeObject(Encoding.UTF8.GetString(received.ToArray()));
				// Events carry no "id", so they fail this test and the loop reads on.
				if(answer.ContainsKey("id")&&(int)answer["id"]==id)
				{
					if(answer.ContainsKey("error"))
					{
						throw new InvalidOperationException(method+": "+mJson.Serialize(answer["error"]));
					}
					return (Dictionary<string,object>)answer["result"];
				}
			}
		}

		/// <summary>
		/// Runs the script in the page and gives its value; a script that throws fails the call.
		/// </summary>
		public object Eval(string script)
		{
			// returnByValue makes Chromium send the value itself as JSON, so a script array comes
			// back as object[].
			Dictionary<string,object> result=Send("Runtime.evaluate",new Dictionary<string,object>{{"expression",script},{"returnByValue",true}});
			if(result.ContainsKey("exceptionDetails"))
			{
				throw new InvalidOperationException(script+": "+mJson.Serialize(result["exceptionDetails"]));
			}
			Dictionary<string,object> value=(Dictionary<string,object>)result["result"];
			// A script whose value is undefined has no "value" and gives null.
			return value.ContainsKey("value")?value["value"]:null;
		}

		public void Open(string url)
		{
			Load(()=>Send("Page.navigate",new Dictionary<string,object>{{"url",url}}));
		}

		/// <summary>
		/// Does the action and waits until the new page it leads to has loaded.
		/// </summary>
		public void Load(Action action)
		{
			// Marks the current document; a new document lacks the mark, so the loop can tell a
			// fresh page from the old one that is still complete.
			Eval("window.__old=true");
			action();
			// Polls every 100 ms and throws after about 300 polls, roughly 30 s.
			for(int i=0;!(bool)Eval("window.__old!==true&&document.readyState=='complete'");i++)
			{
				if(i>300)
				{
					throw new TimeoutException("no page was loaded");
				}
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Moves the mouse onto the middle of the element that the script gives, which may lie in
		/// a frame of the page.
		/// </summary>
		public void Hover(string element)
		{
			Mouse("mouseMoved",element);
		}

		public void Click(string element)
		{
			Mouse("mouseMoved",element);
			Mouse("mousePressed",element);
			Mouse("mouseReleased",element);
		}

		private void Mouse(string type,string element)
		{
			// The element expression is pasted in as the function's argument. The point is the
			// element's middle in its own window, plus its frame's offset when it lies in a frame:
			// a 40 px wide element at left 10 inside a frame at left 100 gives x = 10 + 20 + 100 =
			// 130.
			object[] at=(object[])Eval("(function(e){var r=e.getBoundingClientRect(),x=r.left+r.width/2,y=r.top+r.height/2,w=e.ownerDocument.defaultView;"
				+"if(w.frameElement){var f=w.frameElement.getBoundingClientRect();x+=f.left;y+=f.top;}return [x,y];})("+element+")");
			// A move reports no button; press and release use the left one.
			Send("Input.dispatchMouseEvent",new Dictionary<string,object>{{"type",type},{"x",Convert.ToDouble(at[0])},{"y",Convert.ToDouble(at[1])},
				{"button",type=="mouseMoved"?"none":"left"},{"clickCount",1}});
		}

		public void Dispose()
		{
			// Asks the browser to close, kills it if it has not exited within 10 s, and then
			// removes the profile, ignoring an IOException from that.
			Send("Browser.close",new Dictionary<string,object>());
			if(!mChromium.WaitForExit(10000))
			{
				mChromium.Kill();
			}
			try
			{
				Directory.Delete(mProfile,true);
			}
			catch(IOException)
			{
			}
		}
	}
}
