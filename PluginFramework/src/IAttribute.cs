/*
 * Contract for a plugin assembly's single implementing type, which is registered under its
 * identifier and applied to page controls.
 */
using System.Reflection;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace PluginFramework
{	
	/// <summary>
	/// Wrapper for server controls
	/// </summary>
	public interface IAttribute
	{
		/// <summary>
		/// The result is lower-cased and used as the registry key, so two plugins with the same key
		/// make the factory's registration throw.
		/// </summary>
		string GetIdentifier();

		/// <summary>
		/// Called for every registered identifier on every control; attributeValue is null when the
		/// control lacks that attribute.
		/// </summary>
		void Apply( string attributeValue, WebControl wc );

		void Apply( string attributeValue, HtmlControl wc );

		void ProcessProperty( string attributeValue, PropertyInfo pi, Control c );
	}
}
