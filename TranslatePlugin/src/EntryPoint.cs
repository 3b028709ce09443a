using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PluginFramework;
using System.Reflection;

namespace TranslatePlugin
{
	public class EntryPoint : PluginFramework.IAttribute
	{
		public string GetIdentifier()
		{
			return "Translate";
		}
		
		public void Apply(string attributeValue, WebControl wc)
		{
			PropertyInfo p = wc.GetType().GetProperty("Text");
			
			this.ProcessProperty(attributeValue, p, wc);
		}
		
		public void Apply(string attributeValue, HtmlControl wc)
		{
			// HtmlControls without a Value property fall back to InnerHtml; if neither exists the
			// control is skipped.
			PropertyInfo p = wc.GetType().GetProperty("Value");
			
			if (p == null)
				p = wc.GetType().GetProperty("InnerHtml");
			
			if (p != null)
				this.ProcessProperty(attributeValue, p, wc);
		}
		
		public void ProcessProperty(string attributeValue, PropertyInfo pi, Control c)
		{
			if (attributeValue != null)
			{
				// Case and surrounding whitespace are ignored, so " TRUE " applies; any other
				// value leaves the control unchanged.
				if (attributeValue.ToLower().Trim() == "true")
				{
					string translatedString = GetTranslation(c);
					
					if (pi != null)
					{
						pi.SetValue(c, translatedString, new object[0]);
					}
				}
			}
		}
		
		public string GetTranslation(System.Web.UI.Control c)
		{
			// The first entry is the browser's top-ranked language, and it is HTML-encoded because
			// it is inserted into markup. Without an Accept-Language header, UserLanguages is null
			// or empty and no language is named.
			string[] languages = System.Web.HttpContext.Current.Request.UserLanguages;
			return String.Format("This string could be translted to - <font color='blue'>{0}</font>", System.Web.HttpUtility.HtmlEncode(languages != null && languages.Length > 0 ? languages[0] : ""));
		}
		
	}
}
