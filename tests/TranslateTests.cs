/*
 * Processes one Label under a fake request with a chosen Accept-Language header, checking when its
 * text is replaced and how the language is encoded.
 */
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.UI.WebControls;
using Xunit;
using PluginFramework;

namespace Tests
{
	public class TranslateTests
	{
		// A request that sends the given Accept-Language header.
		private class Request : SimpleWorkerRequest
		{
			private string language;

			public Request(string language) : base("/", Path.GetTempPath(), "Default.aspx", "", TextWriter.Null)
			{
				this.language = language;
			}

			public override string GetKnownRequestHeader(int index)
			{
				// Only the Accept-Language header is overridden; every other known header falls
				// back to the base request.
				return index == HeaderAcceptLanguage ? this.language : base.GetKnownRequestHeader(index);
			}
		}

		private static string Process(string language, string translate)
		{
			// Plug-ins load before the first request, as in a site; the fake request can't map config paths.
			Assert.Contains("translate", AttributeParser.Attributes);
			HttpContext.Current = new HttpContext(new Request(language));
			Label label = new Label();
			label.Text = "Label";
			if (translate != null)
				label.Attributes["translate"] = translate;
			AttributeParser.ProcessControl(label);
			return label.Text;
		}

		[Fact]
		public void AppliesOnlyWhenMarkedTrueAndEncodesTheLanguage()
		{
			// The marker matches after trimming and ignoring case, and only the header's first
			// tag, fr-FR, is shown.
			Assert.Equal("This string could be translted to - <font color='blue'>fr-FR</font>", Process("fr-FR,fr;q=0.9", " TRUE "));
			Assert.Equal("Label", Process("fr-FR", "false"));
			Assert.Equal("Label", Process("fr-FR", null));
			// Markup in the header is HTML-encoded, and a missing header gives an empty language.
			Assert.Equal("This string could be translted to - <font color='blue'>&lt;b&gt;</font>", Process("<b>", "true"));
			Assert.Equal("This string could be translted to - <font color='blue'></font>", Process(null, "true"));
		}
	}
}
