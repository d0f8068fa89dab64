/*
 * Base for view models that raise PropertyChanged; FirePropertyChanged fills in the calling
 * property's name by itself when called from a setter. Its type description gives each property a
 * <Property>Changed event, raised on every PropertyChanged, for bindings that listen to that event
 * only (Mono's WinForms binding): so every binding of the view model reads its value again on any
 * PropertyChanged, as .NET's binding does (a view model may set several properties and announce one),
 * and its properties take the DBNull that binding writes back for an empty value as null. On .NET the type
 * description stays as reflected. The document tray's filing masks (002's PresentationBase) take the same
 * type description.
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
  protected virtual void FirePropertyChanged([CallerMemberName] string? propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

  internal class ChangedEventsProvider() : TypeDescriptionProvider(TypeDescriptor.GetProvider(typeof(object)))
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

    public override PropertyDescriptorCollection GetProperties() => GetProperties(null);

    public override PropertyDescriptorCollection GetProperties(Attribute[]? attributes) =>
      new(base.GetProperties(attributes).Cast<PropertyDescriptor>().Select(p => new NullValueProperty(p)).ToArray());
  }

  /// <summary>A property that takes the DBNull Mono's formatting binding writes back for an empty control value (an
  /// image, tag or selection of none) as null, as .NET's binding writes null to a property of a reference type.</summary>
  private class NullValueProperty(PropertyDescriptor property) : PropertyDescriptor(property)
  {
    public override Type ComponentType => property.ComponentType;
    public override bool IsReadOnly => property.IsReadOnly;
    public override Type PropertyType => property.PropertyType;
    public override bool SupportsChangeEvents => property.SupportsChangeEvents;
    public override bool CanResetValue(object component) => property.CanResetValue(component);
    public override object? GetValue(object? component) => property.GetValue(component);
    public override void ResetValue(object component) => property.ResetValue(component);
    public override void SetValue(object? component, object? value) => property.SetValue(component, value is DBNull && !PropertyType.IsValueType ? null : value);
    public override bool ShouldSerializeValue(object component) => property.ShouldSerializeValue(component);
    public override void AddValueChanged(object component, EventHandler handler) => property.AddValueChanged(component, handler);
    public override void RemoveValueChanged(object component, EventHandler handler) => property.RemoveValueChanged(component, handler);
  }

  /// <summary>The event <c>Name</c>Changed of a property, raised on each PropertyChanged.</summary>
  private class ChangedEvent(string propertyName) : EventDescriptor(propertyName + "Changed", null)
  {
    private static readonly ConditionalWeakTable<object, Dictionary<(string, Delegate), PropertyChangedEventHandler>> Handlers = new();

    public override Type ComponentType => typeof(INotifyPropertyChanged);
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
