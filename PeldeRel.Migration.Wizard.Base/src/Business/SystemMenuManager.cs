/*
 * Adds custom entries to a window's system menu and runs a stored action when one is clicked. The
 * constructor hooks an application-wide message filter, which Dispose removes, and each inserted
 * item gets its own command id mapped to its action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PeldeRel.Migration.Wizard.Base.Interface.Business;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Wizard.Base.Business;
  [Service(typeof (ISystemMenuManager))]
  public class SystemMenuManager : ISystemMenuManager, IMessageFilter, IDisposable
  {
    /// <summary>
    /// Ids start at 4096 and grow by 16 (4096, 4112, 4128), because Windows uses the low four bits
    /// of a system command id internally.
    /// </summary>
    private int _currentActionId = 4096;
    private readonly Dictionary<int, Action> _actions = new Dictionary<int, Action>();
    private const int WM_SYSCOMMAND = 274;
    private const int MF_STRING = 0;
    private const int MF_SEPARATOR = 2048;
    private const int MF_BYPOSITION = 1024;

    public SystemMenuManager() => Application.AddMessageFilter(this);

    [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = false, SetLastError = true)]
    private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

    [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = false, SetLastError = true)]
    private static extern bool InsertMenu(
      IntPtr hMenu,
      int uPosition,
      int uFlags,
      int uIDNewItem,
      string lpNewItem);

    /// <summary>
    /// Flag 3072 is MF_SEPARATOR plus MF_BYPOSITION, so index is a zero-based position in the menu.
    /// </summary>
    public void InsertSeperator(IntPtr handle, int index) => SystemMenuManager.InsertMenu(SystemMenuManager.GetSystemMenu(handle, false), index, MF_SEPARATOR | MF_BYPOSITION, 0, string.Empty);

    public void InsertMenu(IntPtr handle, int index, string text, Action action)
    {
      // Flag 1024 is MF_BYPOSITION with MF_STRING.
      SystemMenuManager.InsertMenu(SystemMenuManager.GetSystemMenu(handle, false), index, MF_BYPOSITION | MF_STRING, this._currentActionId, text);
      this._actions.Add(this._currentActionId, action);
      this._currentActionId += 16;
    }

    public bool PreFilterMessage(ref Message m)
    {
      // Only WM_SYSCOMMAND messages that carry a registered id are handled. Returning true keeps
      // them from reaching the window.
      if (m.Msg != WM_SYSCOMMAND || !this._actions.Keys.Contains<int>((int) m.WParam))
        return false;
      this._actions[(int) m.WParam]();
      return true;
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!disposing)
        return;
      Application.RemoveMessageFilter(this);
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
