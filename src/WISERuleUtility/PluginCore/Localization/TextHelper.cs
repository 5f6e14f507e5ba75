using System;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;

namespace WISERuleUtility.PluginCore.Localization
{
	public class TextHelper
	{
		// The Resource Manager
		private static ResourceManager resourceManager = null;

		// Current locale
		private static LocaleVersion storedLocale = LocaleVersion.en_US;

		/// <summary>
		/// Write-only setter on a static field, so any instance changes the locale for every
		/// caller.
		/// </summary>
		public LocaleVersion Localization
		{
			set { storedLocale = value;	}
		}

		/// <summary>
		/// Retrieve localized string.
		/// </summary>
		/// <param name="key">
		/// Can be "ProjectName.StringKey" or only "StringKey" where present
		/// calling assembly's name will be used as ProjectName.
		/// </param>
		public static string GetString(string key)
		{
			string result = null;

			// Create resource manager, for the right assembly
			string asmName = typeof(MainForm).Namespace;
			string resourcesName = asmName + ".PluginCore.Resources." + storedLocale.ToString();
			resourceManager = new ResourceManager(resourcesName, System.Reflection.Assembly.GetExecutingAssembly());

			// get calling assembly name
			string projectName = System.Reflection.Assembly.GetCallingAssembly().GetName().Name;

			// try to retrieve with full key first
			result = resourceManager.GetString(projectName + "." + key);

			// then try again without plugin name
			if (result == null)
				result = resourceManager.GetString(key);

			// GetString never returns null, so callers can use the result directly.
			if (result == null)
				result = String.Empty;

			return result;
		}

		/// <summary>
		/// Returns a localized string where the english string would hold these
		/// characters: &,(,)
		/// </summary>
		/// <param name="key">
		/// Can be "ProjectName.StringKey" or only "StringKey" where present
		/// calling assembly's name will be used as ProjectName.
		/// </param>
		public static string GetStrippedLocalizedString(string key)
		{
			// The caller is read here because GetString, called from this method, would see this
			// assembly as its caller.
			string projectName = System.Reflection.Assembly.GetCallingAssembly().GetName().Name;

			// string may not be fetched with an assembly prefix
			if (projectName != System.Reflection.Assembly.GetExecutingAssembly().GetName().Name)
				key = projectName + "." + key;

			string result = GetString(key);

			// strip content between & ( )
			int idx = result.IndexOf("(&");
			// Text from "(&" onward is cut, so "Export(&E)..." becomes "Export"; otherwise only
			// the "&" marks are removed, so "E&xport..." becomes "Export..." before the dots go.
			if (idx >= 0)
				result = result.Substring(0, idx);
			else
				result = result.Replace("&", "");

			// strip ...
			result = result.Replace("...", "");

			return result;
		}
	}

	/// <summary>
	/// Member names become resource base names through ToString, so they must match the resource
	/// class names.
	/// </summary>
	public enum LocaleVersion
	{
		en_US,
		zh_TW,
		zh_CN,
	}
}
