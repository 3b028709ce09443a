/*
 * Checks that plug-in discovery finds exactly one attribute, looks it up case-insensitively, and
 * returns null for unknown names.
 */
using Xunit;
using PluginFramework;

namespace Tests
{
	public class AttributeFactoryTests
	{
		[Fact]
		public void DiscoversTranslatePluginInItsOwnFolder()
		{
			Assert.Equal(new[] { "translate" }, AttributeFactory.GetAllAttributes());
			Assert.Equal("TranslatePlugin.EntryPoint", AttributeFactory.GetAttribute("TRANSLATE").GetType().FullName);
			Assert.Null(AttributeFactory.GetAttribute("missing"));
		}
	}
}
