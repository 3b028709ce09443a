/*
 * Starts the site through its bash start script on a free loopback port, fetches Default.aspx with
 * a French Accept-Language header, and checks which controls get translated.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Web;
using Xunit;

namespace Tests
{
	public class SiteTests
	{
		[Fact]
		public void StartedSiteTranslatesMarkedControls()
		{
			// Binding to port 0 lets the OS pick a free port, which is then released so the site
			// can bind it.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			ProcessStartInfo info = new ProcessStartInfo("bash", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../site/start"));
			info.UseShellExecute = false;
			info.EnvironmentVariables["PORT"] = port.ToString();
			Process site = Process.Start(info);
			try
			{
				string page = null;
				// Retries up to 120 times, one second apart, while the site is not yet answering.
				for (int i = 0; page == null && i < 120; i++)
				{
					try
					{
						WebClient client = new WebClient();
						client.Headers["Accept-Language"] = "fr-FR,fr;q=0.9";
						page = client.DownloadString("http://127.0.0.1:" + port + "/Default.aspx");
					}
					catch (WebException)
					{
						Thread.Sleep(1000);
					}
				}
				string expected = "This string could be translted to - <font color='blue'>fr-FR</font>";
				Assert.Contains("<span id=\"WebLabel\" translate=\"true\">" + expected + "</span>", page);
				// The same text also appears attribute-encoded inside a value attribute.
				Assert.Contains("value=\"" + HttpUtility.HtmlAttributeEncode(expected) + "\"", page);
				Assert.Contains("<div id=\"HtmlDiv\" translate=\"true\">" + expected + "</div>", page);
				Assert.Contains("<span id=\"PlainLabel\">Stays as written</span>", page);
			}
			finally
			{
				// Sends SIGTERM through kill, then waits for the site process to exit.
				Process.Start("kill", "-TERM " + site.Id).WaitForExit();
				site.WaitForExit();
			}
		}
	}
}
