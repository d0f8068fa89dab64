/*
 * The running wizard's displayed name and version: each wizard program sets them at its start
 * (from its product tokens); until then they are the product name and version of the program that
 * hosts the wizard base.
 */
using System.Reflection;

namespace PeldeRel.Migration.Wizard.Base.Interface;

public static class Texts
{
    public static string ApplicationName { get; set; } =
        Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? System.Windows.Forms.Application.ProductName;

    public static string ApplicationVersion { get; set; } =
        Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? string.Empty;
}
