/*
 * Base for view models that raise PropertyChanged; FirePropertyChanged fills in the calling
 * property's name by itself when called from a setter.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Common;
public class ViewModelBase : INotifyPropertyChanged
{
  public event PropertyChangedEventHandler? PropertyChanged;
  protected virtual void FirePropertyChanged([CallerMemberName] string? propertyName = null) => PropertyChanged?.Invoke((object) this, new PropertyChangedEventArgs(propertyName));
}
