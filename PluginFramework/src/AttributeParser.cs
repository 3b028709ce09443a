using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace PluginFramework
{
	public sealed class AttributeParser
	{
		#region Fields
		/// <summary>
		/// Filled once from the factory, so plugins loaded after this class initialises are never
		/// seen.
		/// </summary>
		private static string[] customAttributes;
		#endregion

		#region Properties
		public static string[] Attributes
		{
			get
			{
				return customAttributes;
			}
		}
		#endregion

		#region Ctor
		static AttributeParser()
		{
			customAttributes = AttributeFactory.GetAllAttributes();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Every plugin is called for every control, and val is null when the control lacks that
		/// attribute, so Apply must handle null.
		/// </summary>
		public static void ProcessControl(WebControl control)
		{
			foreach (string s in Attributes)
			{
				// Cool. Now check the attributes (look up custom attributes)
				string val = control.Attributes[s];
				// Get the concrete plugin type
				IAttribute iAttribute = AttributeFactory.GetAttribute( s );
				// Check for existance
				if (iAttribute != null)
					iAttribute.Apply( val, control );
			}
		}

		/// <summary>
		/// Same pass as the WebControl overload, routed to the HtmlControl overload of Apply.
		/// </summary>
		public static void ProcessControl(HtmlControl control)
		{
			foreach (string s in Attributes)
			{
				// Cool. Now check the attributes (look up custom attributes)
				string val = control.Attributes[s];
				// Get the concrete plugin type
				IAttribute iAttribute = AttributeFactory.GetAttribute( s );
				// Check for existance
				if (iAttribute != null)
					iAttribute.Apply( val, control );
			}
		}
		#endregion
	}
}
