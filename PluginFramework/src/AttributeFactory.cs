using System;
using System.Reflection;
using System.Collections;
using System.Diagnostics;
using System.IO;

namespace PluginFramework
{
	/// <summary>
	/// This class is used to retrieve plugins.
	/// </summary>
	public sealed class AttributeFactory
	{
		// Here we store our dynamically loaded attributes.
		private static Hashtable plugins;

		/// <summary>
		/// Fill the hashtable with the attributes/identifiers.
		/// </summary>
		static AttributeFactory()
		{
			// The table maps each lowercased identifier to a single shared plugin instance,
			// created once when the class is first used.
			plugins = new Hashtable();

			// Get all files from current directory
			string[] files = Directory.GetFiles(Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath));
			// Iterate through all of them
			foreach (string file in files)
				if (Path.GetExtension(file).ToLower() == ".dll")
				{
					// Load the assembly
					Assembly asm = Assembly.LoadFile(file);
					// Assume nothing
					Type pluginType = null;
					// Counts implementing types; only an assembly with exactly one of them is
					// registered.
					int pluginTypeCount = 0;
					// Iterate through all types
					foreach (Type tt in asm.GetTypes())
					{
						// GetInterface matches by name alone, so any interface named IAttribute
						// counts, whichever namespace it comes from.
						Type i = tt.GetInterface("IAttribute");
						if (i != null)
						{
							// If several types match, the last one found is kept, but the count then
							// makes the assembly be skipped.
							pluginType = tt;
							pluginTypeCount++;
						}
					}
					// Check if we have found an implementing type
					if (pluginType == null)
						Debug.Write("Interface not found in plugin - " + asm.FullName);
					else if (pluginTypeCount > 1)
						Debug.Write("More that one interface found - " + asm.FullName);
					else 
					{
						// Create instance
						IAttribute attr = (IAttribute)Activator.CreateInstance(pluginType);
						// Get method info
						MethodInfo mi = pluginType.GetMethod("GetIdentifier");
						// Get parameters
						ParameterInfo[] pi = mi.GetParameters();
						// Invoke the identifier function
						string ident = mi.Invoke( attr, pi ).ToString().ToLower();
						// Add it to the hastable
						plugins.Add(ident, attr);
					}
				}
		}

		/// <summary>
		/// Get the identifiers of all loaded plugins.
		/// </summary>
		/// <returns>Array of all the attributes</returns>
		public static string[] GetAllAttributes()
		{
			// Keys come back in hashtable order, not load order, and they are already lowercased.
			string[] attrs = new string[plugins.Count];
			int i = 0;
			// Iterate
			foreach (string s in plugins.Keys)
			{
				attrs[i] = s;
				i++;
			}
			// Return
			return attrs;
		}
		
		/// <summary>
		/// Search through the hashtable and retrieve the plugin instance
		/// corresponding to the attribute type.
		/// </summary>
		/// <param name="type">Parameter.</param>
		/// <returns>The plugin instance, or null if none is registered.</returns>
		public static IAttribute GetAttribute(string type)
		{
			// Lookup is case-insensitive because both stored keys and the argument are lowercased;
			// a null type throws.
			IAttribute instance = null;
			// Check if this is copasetic
			if (plugins.Contains(type.ToLower()))
				// Search
				instance = (IAttribute)plugins[type.ToLower()];
			// Return
			return instance;
		}
	}
}
