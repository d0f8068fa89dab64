/*
 * Marks a class as a DQ tool plug-in; the host looks for it and keeps the name as the plug-in's key.
 */
using System;

namespace Torderel.PeldeRel.DQTool.PlugIn.Interface
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DQToolPlugInAttribute : Attribute
    {
        public DQToolPlugInAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
