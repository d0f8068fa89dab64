/*
 * Sets a named integer property on a command bar's platform object through reflection. It reads
 * that object's Settings property, then writes the value to the named property of the settings
 * object.
 */
namespace PeldeRel.PlugIn.Dibu.Presentation
{
	using System.Reflection;

	using Torderel.Framework.PresentationModel.CommandBars;

	/// <summary>
	/// Useful extensions for dealing with <see cref="ICommandBar"/>.
	/// </summary>
	internal static class CommandBarExtensions
	{
		public const string PropertyAllowHiding = "AllowHiding";

		private const string PropertySettings = "Settings";

		/// <summary>
		/// If either property is not found, GetProperty returns null and the next GetValue or
		/// SetValue call throws NullReferenceException.
		/// </summary>
		public static void SetProperty(this ICommandBar commandBar, string propertyName, int value)
		{
			var settings = GetProperty(commandBar.PlatformObject, PropertySettings).GetValue(commandBar.PlatformObject, null);

			GetProperty(settings, propertyName).SetValue(settings, value, null);
		}

		private static PropertyInfo GetProperty(object obj, string name)
		{
			return obj.GetType().GetProperty(name);
		}
	}
}
