/*
 * Event data of a clicked button or link: the action key and an optional parameter for the action.
 */
using System;

namespace PeldeRel.Migration.Wizard.Base.Interface.Presentation;

public class ActionClickedEventArgs : EventArgs
{
    public ActionClickedEventArgs(string key)
        : this(key, null)
    {
    }

    public ActionClickedEventArgs(string key, object parameter)
    {
        Key = key;
        Parameter = parameter;
    }

    public string Key { get; }

    public object Parameter { get; }
}
