/*
 * The running wizard's displayed name: the product name of the program that hosts the wizard base
 * (each wizard program carries its own name).
 */
using System.Reflection;

namespace PeldeRel.Migration.Wizard.Base.Interface;

public static class Texts
{
    public static string ApplicationName =>
        Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? System.Windows.Forms.Application.ProductName;
}
