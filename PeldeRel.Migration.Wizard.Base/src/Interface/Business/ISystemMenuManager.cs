/*
 * Inserts separators and clickable entries into a window's system menu at a given position.
 */
using System;

namespace PeldeRel.Migration.Wizard.Base.Interface.Business;
  public interface ISystemMenuManager
  {
    void InsertSeperator(IntPtr handle, int index);

    void InsertMenu(IntPtr handle, int index, string text, Action action);
  }
