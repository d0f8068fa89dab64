/*
 * Base for view models that raise PropertyChanged; FirePropertyChanged fills in the calling
 * property's name by itself when called from a setter. Its type description gives each property a
 * <Property>Changed event, raised on every PropertyChanged, for bindings that listen to that event
 * only (Mono's WinForms binding): so every binding of the view model reads its value again on any
 * PropertyChanged, as .NET's binding does (a view model may set several properties and announce one).
 * On .NET the type description stays as reflected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PeldeRel.Migration.Wizard.Base.Presentation.Common;
[TypeDescriptionProvider(typeof(ChangedEventsProvider))]
public class ViewModelBase : INotifyPropertyChanged
{
  public event PropertyChangedEventHandler? PropertyChanged;
  protected virtual void FirePropertyChanged([CallerMemberName] string? propertyName = null) => PropertyChanged?.Invoke((object) this, new PropertyChangedEventArgs(propertyName));

  private class ChangedEventsProvider() : TypeDescriptionProvider(TypeDescriptor.GetProvider(typeof(object)))
  {
    private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

    public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object? instance) =>
      OnMono ? new ChangedEventsDescriptor(base.GetTypeDescriptor(objectType, instance)) : base.GetTypeDescriptor(objectType, instance);
  }

  private class ChangedEventsDescriptor(ICustomTypeDescriptor parent) : CustomTypeDescriptor(parent)
  {
    public override EventDescriptorCollection GetEvents() => GetEvents(null);

    public override EventDescriptorCollection GetEvents(Attribute[]? attributes)
    {
      EventDescriptorCollection events = base.GetEvents(attributes);
      return new EventDescriptorCollection(events.Cast<EventDescriptor>().Concat(GetProperties().Cast<PropertyDescriptor>()
        .Where(p => events.Find(p.Name + "Changed", false) == null).Select(p => new ChangedEvent(p.Name))).ToArray());
    }
  }

  /// <summary>The event <c>Name</c>Changed of a property, raised on each PropertyChanged.</summary>
  private class ChangedEvent(string propertyName) : EventDescriptor(propertyName + "Changed", null)
  {
    private static readonly ConditionalWeakTable<object, Dictionary<(string, Delegate), PropertyChangedEventHandler>> Handlers = new();

    public override Type ComponentType => typeof(ViewModelBase);
    public override Type EventType => typeof(EventHandler);
    public override bool IsMulticast => true;

    public override void AddEventHandler(object component, Delegate value)
    {
      PropertyChangedEventHandler handler = (sender, e) => ((EventHandler) value)(sender, EventArgs.Empty);
      Dictionary<(string, Delegate), PropertyChangedEventHandler> handlers = Handlers.GetOrCreateValue(component);
      lock (handlers) handlers[(propertyName, value)] = handler;
      ((INotifyPropertyChanged) component).PropertyChanged += handler;
    }

    public override void RemoveEventHandler(object component, Delegate value)
    {
      Dictionary<(string, Delegate), PropertyChangedEventHandler> handlers = Handlers.GetOrCreateValue(component);
      lock (handlers)
        if (handlers.TryGetValue((propertyName, value), out PropertyChangedEventHandler handler) && handlers.Remove((propertyName, value)))
          ((INotifyPropertyChanged) component).PropertyChanged -= handler;
    }
  }
}
