/*
 * Creates a notify icon from text, an icon and a list of menu entries, and is disposable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Base.Interface.Presentation;
public interface INotifyIconService : IDisposable
{
  void Create(string text, Icon icon, IList<NotifyIconMenuEntry> notifyIconMenuEntries);
}
