using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace PluginFramework
{
	/// <summary>
	/// This is the base class used to push attributes.
	/// </summary>
	public abstract class BasePage : Page
	{
		/// <summary>
		/// Pushes attributes to all controls, including those set during Load and events.
		/// </summary>
		protected override void OnPreRender(System.EventArgs e)
		{
			base.OnPreRender(e);
			this.ProcessControls(this.Controls);
		}

		/// <summary>
		/// This method pushes attributes.
		/// Recursive.
		/// </summary>
		/// <param name="c"></param>
		private void ProcessControls(ControlCollection c)
		{
			// Iterate through all controls
			foreach (Control control in c)
			{
				// Check whether were dealing with a server control
				if (control is WebControl)
					AttributeParser.ProcessControl( control as WebControl );
                // A control that is neither type is passed over, but its children are still walked
                // below.
                if (control is HtmlControl)
					AttributeParser.ProcessControl( control as HtmlControl );
				// Check for children
				if (control.HasControls())
					ProcessControls( control.Controls );
			}
		}
	}
}
