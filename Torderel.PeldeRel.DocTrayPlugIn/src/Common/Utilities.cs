/*
 * Helpers for moving focus around Windows Forms views and for finding objects in a tree of work
 * items. Focus helpers descend the ActiveControl chain or walk Parent links, and treat grid combo
 * boxes (recognised by type name) and collapsible panels as special cases. Validation helpers
 * match a control's data bindings against an IValidationResult by bound object and member name,
 * then open enclosing panels and tabs before focusing the control. The work item lookups search
 * depth first, skipping terminated work items, and trace their return value. Nothing is cached
 * except the compiled GUID regex, so every call walks the control tree again.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Common
{
	using Torderel.PeldeRel.DocTrayPlugIn.Presentation;
	using Torderel.Framework.Collections;
	using Torderel.Framework.Diagnostics;
	using Torderel.Framework.Validation;
	using Torderel.Framework.Windows.Controls.ExtenderProviders;
	using Torderel.Framework.WorkItemModel;

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Reflection;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
    using global::PeldeRel.Dokumentekorb.Public;

	public static class Utilities
	{
		/// <summary>
		/// Matches five hex groups of 8, 4, 4, 4 and 12 digits joined by hyphens, in either letter
		/// case. Each brace is optional on its own, so a string with only an opening or only a
		/// closing brace also matches.
		/// </summary>
		private static readonly Regex isGuid = new Regex("^(\\{){0,1}[0-9a-fA-F]{8}\\-[0-9a-fA-F]{4}\\-[0-9a-fA-F]{4}\\-[0-9a-fA-F]{4}\\-[0-9a-fA-F]{12}(\\}){0,1}$", RegexOptions.Compiled);

		public static bool IsGuid(string candidate)
		{
			// A null candidate gives false instead of reaching the regex.
			return candidate != null && isGuid.IsMatch(candidate);
		}

		/// <summary>
		/// Follows ActiveControl down through nested containers to the innermost active control. If
		/// a container has no active control, null is returned, because null is not a
		/// ContainerControl and ends the loop.
		/// </summary>
		public static Control FindFocusedControl(Control control)
		{
			while (control is ContainerControl)
			{
				// Need to avoid leaving the extended grid combo-box as it has a nested dropdown in edit mode.
				// when leaving the ECB, we need to be able to execute a search to make sure that it isn't in
				// edit mode anymore.
				if (control.GetType().Name == "ExtendedGridComboBox" || control.GetType().Name == "XGridComboBox")
				{
					break;
				}

				control = ((ContainerControl)control).ActiveControl;
			}

			return control;
		}

		/// <summary>
		/// Walks up the Parent chain and returns the provider of the nearest
		/// IPresentationProviderOwner, starting with the control itself. Returns null if there is
		/// no such owner.
		/// </summary>
		public static PresentationProvider FindPresentationProvider(Control control)
		{
			if (control == null)
			{
				return null;
			}

			var provider = control as IPresentationProviderOwner;

			if (provider == null)
			{
				return FindPresentationProvider(control.Parent);
			}

			return provider.PresentationProvider;
		}

		/// <summary>
		/// Enter-key navigation. Only acts when parentContainerControl is a strict ancestor of
		/// focusedControl. It moves focus forward within rootControl and passes over plain Buttons,
		/// collapsible panels, and browse/change buttons.
		/// </summary>
		public static void EnterSelectNextControl(Control rootControl, Control parentContainerControl, Control focusedControl)
		{
			if (focusedControl == null)
			{
				return;
			}

			bool isSelfsameRootControl = false;

			// Many Views call SelectNextControl method,which will expand 
			// collapsedpanel, as user will not be aware of this scenario, Enter key press 
			// handler is added only for visible focused control that resides in parent container.

			Control focusedControlTemp = focusedControl.Parent;
			// The walk starts at the parent, so a focusedControl that is itself
			// parentContainerControl does not count. A null Parent leaves the flag false.
			while (focusedControlTemp != null)
			{
				isSelfsameRootControl |= focusedControlTemp.Equals(parentContainerControl);
				focusedControlTemp = focusedControlTemp.Parent;
			}

			if (!isSelfsameRootControl)
			{
				return;
			}

			// Need to avoid leaving the extended grid combo-box as it has a nested dropdown in edit mode.
			// when leaving the ECB, we need to be able to execute a search to make sure that it isn't in
			// edit mode anymore.
			if (focusedControl.Parent.Parent != null && (focusedControl.Parent.Parent.GetType().Name == "ExtendedGridComboBox" || focusedControl.Parent.Parent.GetType().Name == "XGridComboBox"))
			{
				// Parent is not null here, because the ancestor check above needs at least one
				// parent.
				var targetObject = focusedControl.Parent.Parent;
				// Looks up a non-public instance method by name. If it is missing, the search step
				// is skipped silently.
				var targetMethod = targetObject.GetType().GetMethod("SearchItem", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.NonPublic);

				// Adding Reflection null check
				if (targetMethod != null)
				{
					targetMethod.Invoke(targetObject, null);
				}
			}

			Control nextControl = rootControl.GetNextControl(focusedControl, true);

			// Finds the first focusable control after focusedControl in forward tab order, or null
			// if none follows.
			while (nextControl != null && !nextControl.CanFocus)
			{
				nextControl = rootControl.GetNextControl(nextControl, true);
			}

			// Types are compared exactly, so subclasses of Button are not skipped here. When the
			// next control is skipped, selection starts after it and lands on the control beyond
			// it.
			if (nextControl != null && ((nextControl.GetType() == typeof(Button)) || (nextControl.GetType() == typeof(Torderel.Framework.Windows.Controls.ExtendedCollapsiblePanel))))
			{
				rootControl.SelectNextControl(nextControl, true, true, true, true);
			}
			else if (nextControl != null && (nextControl.GetType() == typeof(Torderel.Framework.Windows.Controls.ExtendedCollapsiblePanel)))
			{
				rootControl.SelectNextControl(nextControl, true, true, true, true);
			}
			else
			{
				rootControl.SelectNextControl(focusedControl, true, true, true, true);
			}

			// Reads back what SelectNextControl actually focused. Tab-stop filtering and
			// wrap-around can make this differ from nextControl.
			var nextTabFocus = FindFocusedControl(rootControl);

			if (nextTabFocus != null)
			{
				// Keeps advancing past buttons whose names start with btnBrowse or btnChange
				// (ignoring case), and past collapsible panels. Each step re-reads the real focus.
				while ((nextTabFocus.GetType() == typeof(Button) && (nextTabFocus.Name.StartsWith("btnBrowse", StringComparison.OrdinalIgnoreCase) || nextTabFocus.Name.StartsWith("btnChange", StringComparison.OrdinalIgnoreCase))) || (nextTabFocus.GetType() == typeof(Torderel.Framework.Windows.Controls.ExtendedCollapsiblePanel)))
				{
					rootControl.SelectNextControl(nextTabFocus, true, true, true, true);
					nextTabFocus = FindFocusedControl(rootControl);
				}
			}
		}

		/// <summary>
		/// Depth-first search for a bound, tab-stopped, enabled, visible, non-read-only input,
		/// optionally limited to mandatory or empty fields. Returns true once a control has been
		/// focused.
		/// </summary>
		public static bool ActivateFirstBoundInputControl(Control parentControl, bool onlyMandatory, bool onlyEmptyFields)
		{
			bool result = false;

			if (parentControl.DataBindings.Count > 0)
			{
				foreach (Binding binding in parentControl.DataBindings)
				{
					// Only bindings to these value properties mark the control as an input.
					// Several matching bindings just call Focus again.
					if (binding.PropertyName == "Text" || binding.PropertyName == "SelectedText" || binding.PropertyName == "Value" || binding.PropertyName == "SelectedValue" || binding.PropertyName == "Checked")
					{
						if (parentControl.TabStop && parentControl.Enabled && parentControl.Visible && !IsReadOnly(parentControl))
						{
							if (!onlyMandatory || IsMandatory(parentControl))
							{
								if (!onlyEmptyFields || IsEmpty(parentControl))
								{
									parentControl.Focus();

									result = true;
								}
							}
						}
					}
				}
			}

			if (parentControl.Controls.Count > 0)
			{
				// Children are visited in TabIndex order. Children with TabIndex 0, or with a
				// TabIndex already taken, are kept only if they have children of their own, and
				// they get keys from 1000 up in collection order. Example: indexes 2, 1 and a
				// childless 2 become order 1, 2, and the childless duplicate is dropped.
				IDictionary<int, Control> sortedControls = new SortedDictionary<int, Control>();
				int counter = 1000;

				foreach (Control childControl in parentControl.Controls)
				{
					if (childControl.TabIndex > 0 && !sortedControls.ContainsKey(childControl.TabIndex))
					{
						sortedControls.Add(childControl.TabIndex, childControl);
					}
					else if (childControl.Controls.Count > 0)
					{
						sortedControls.Add(counter++, childControl);
					}
				}

				foreach (Control childControl in sortedControls.Values)
				{
					result |= ActivateFirstBoundInputControl(childControl, onlyMandatory, onlyEmptyFields);

					// Stops at the first child subtree that reports a focused control.
					if (result)
					{
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the first binding, the control's own before its descendants', whose current data
		/// object equals ParentItem and whose member name equals ValidationItemName. Returns null
		/// for null inputs or when nothing matches.
		/// </summary>
		public static Binding FindBinding(Control parentControl, IValidationResult validationResult)
		{
			if (parentControl == null || validationResult == null)
			{
				return null;
			}

			foreach (Binding dataBinding in parentControl.DataBindings)
			{
				if (dataBinding.Control == null)
				{
					continue;
				}

				// SelectedText is not accepted here, unlike in ActivateFirstBoundInputControl.
				if (!(dataBinding.PropertyName == "Text" || dataBinding.PropertyName == "Value" || dataBinding.PropertyName == "SelectedValue" || dataBinding.PropertyName == "Checked"))
				{
					continue;
				}

				BindingSource bindingSource = dataBinding.DataSource as BindingSource;

				object currentObject = null;

				if (bindingSource != null)
				{
					// With no current position, the only item of a one-item list is used. Any
					// other list size yields no object, and the binding is skipped.
					if (bindingSource.Position == -1)
					{
						if (bindingSource.List.Count == 1)
						{
							currentObject = bindingSource.List[0];
						}
					}
					else
					{
						currentObject = bindingSource.Current;
					}
				}
				else
				{
					// Without a BindingSource, the data source itself is compared to ParentItem.
					currentObject = dataBinding.DataSource;
				}

				if (currentObject == null || validationResult.ParentItem == null || !currentObject.Equals(validationResult.ParentItem))
				{
					continue;
				}

				if (validationResult.ValidationItemName.Equals(dataBinding.BindingMemberInfo.BindingMember))
				{
					return dataBinding;
				}
			}

			if (parentControl.Controls.Count > 0)
			{
				// Children are searched in Controls order, and the first non-null result wins.
				Binding result = (from Control childControl in parentControl.Controls
								  select FindBinding(childControl, validationResult) into childBinding
								  where childBinding != null
								  select childBinding).FirstOrDefault();
				if (result != null)
				{
					return result;
				}
			}

			return null;
		}

		/// <summary>
		/// Visits children before the control itself and does not stop at a match. Every matching
		/// control gets Focus, so the last match visited keeps the focus.
		/// </summary>
		public static void ActivateControlByValidationResult(Control parentControl, IValidationResult validationResult)
		{
			if (parentControl != null && parentControl.Controls.Count > 0)
			{
				foreach (Control childControl in parentControl.Controls)
				{
					ActivateControlByValidationResult(childControl, validationResult);
				}
			}

			if (parentControl == null || validationResult == null || validationResult.ParentItem == null || parentControl.DataBindings.Count <= 0)
			{
				return;
			}

			foreach (Binding dataBinding in parentControl.DataBindings)
			{
				BindingSource bindingSource = dataBinding.DataSource as BindingSource;
				// Falls back to the data source itself, which may be the BindingSource, when
				// Current is null. This differs from FindBinding's position check.
				object currentObject = bindingSource != null && bindingSource.Current != null ? bindingSource.Current : dataBinding.DataSource;

				if (currentObject == null || !currentObject.Equals(validationResult.ParentItem))
				{
					continue;
				}

				if (validationResult.ValidationItemName.Equals(dataBinding.BindingMemberInfo.BindingMember))
				{
					// The loop stops before the topmost control, because that control has no
					// Parent.
					for (Control control = parentControl; control.Parent != null; control = control.Parent)
					{
						if (control.GetType().Name == "ExtendedCollapsiblePanel")
						{
							var property = control.GetType().GetProperty("PanelState");

							// Reflection infos are null on some views
							// causing an unhadled exception, so thats beeing fixed here
							if (property != null && ((int)(property.GetValue(control, null))) == 1)
							{
								// Sets a panel's PanelState from 1 to 0 through reflection. Other
								// values and panels without the property are left unchanged.
								property.SetValue(control, 0, null);
							}
						}

						if (control is TabPage)
						{
							TabPage page = (TabPage)control;
							((TabControl)page.Parent).SelectTab(page);
							// Only the nearest enclosing TabPage is selected. Panels above it are
							// not visited.
							break;
						}
					}

					parentControl.Focus();
				}
			}
		}

		/// <summary>
		/// The DoWork handler does nothing. The BackgroundWorker only serves to run the activation
		/// in RunWorkerCompleted, which is posted through the synchronization context captured by
		/// RunWorkerAsync. On the UI thread, it therefore runs after the current message handling.
		/// </summary>
		public static void ActivateControlByValidationResultAsync(Control parentControl, IValidationResult validationResult)
		{
			BackgroundWorker worker = new BackgroundWorker();

			worker.DoWork += delegate
								{
								};

			worker.RunWorkerCompleted += delegate
											 {
												 try
												 {
													 if (validationResult != null)
													 {
														 ActivateControlByValidationResult(parentControl, validationResult);
													 }
												 }
												 catch (Exception exception)
												 {
													 // Every failure is traced. Only exceptions that
													 // DocTrayExceptionHelper classes as system
													 // exceptions are rethrown.
													 Tracer.Error(Torderel.PeldeRel.DocTrayPlugIn.Interface.Namespace.TraceCategory, exception);

													 if (DocTrayExceptionHelper.IsSystemException(exception))
													 {
														 throw;
													 }
												 }

												 // Runs only when no exception escapes the catch.
												 worker.Dispose();
												 worker = null;
											 };

			worker.RunWorkerAsync();
		}


		////Helper methods when no service is available to search for items based on the specified type. 

		public static object FindItemByType(WorkItem workItem, Type type)
		{
			// Returns the first object of the given type in this work item's Items. Otherwise it
			// returns the first non-null result from its non-terminated child work items, searched
			// recursively in enumeration order. A null or terminated work item gives null.
			using (var trace = Tracer.TraceMethod(Level.Debug, Torderel.PeldeRel.DocTrayPlugIn.Interface.Namespace.TraceCategory, null, workItem, type))
			{
				if (workItem != null && workItem.Status != WorkItemStatus.Terminated)
				{
					var workItemObjects = ((ManagedObjectCollection<object>)workItem.Items).FindByType(type);

					if (workItemObjects.Count > 0)
					{
						// Takes the first element of the result. Count is above zero, so MoveNext
						// succeeds.
						var first = workItemObjects.GetEnumerator();
						first.MoveNext();

						var finalResult = first.Current;
						Tracer.SetMethodReturnValue(trace, finalResult);
						return finalResult;
					}

					// Because the Where/Select chain is lazy and returns on the first hit, later
					// children are never searched.
					foreach (var foundItem in workItem.WorkItems.Where(child => child.Value.Status != WorkItemStatus.Terminated).Select(child => FindItemByType(child.Value, type)).Where(foundItem => foundItem != null))
					{
						Tracer.SetMethodReturnValue(trace, foundItem);
						return foundItem;
					}
				}

				Tracer.SetMethodReturnValue(trace, null);
				return null;
			}
		}

		/// <summary>
		/// Same depth-first search as the Type overload. Because T is a class, default(T) is null.
		/// </summary>
		public static T FindItemByType<T>(WorkItem workItem) where T : class
		{
			using (var trace = Tracer.TraceMethod(Level.Debug, Torderel.PeldeRel.DocTrayPlugIn.Interface.Namespace.TraceCategory, null, workItem))
			{
				if (workItem != null && workItem.Status != WorkItemStatus.Terminated)
				{
					var workItemObjects = ((ManagedObjectCollection<object>)workItem.Items).FindByType<T>();

					if (workItemObjects.Count > 0)
					{
						var first = workItemObjects.GetEnumerator();
						first.MoveNext();

						T finalResult = first.Current;
						Tracer.SetMethodReturnValue(trace, finalResult);
						return finalResult;
					}

					foreach (var foundItem in workItem.WorkItems.Where(child => child.Value.Status != WorkItemStatus.Terminated).Select(child => FindItemByType<T>(child.Value)).Where(foundItem => foundItem != null))
					{
						Tracer.SetMethodReturnValue(trace, foundItem);
						return foundItem;
					}
				}

				Tracer.SetMethodReturnValue(trace, null);
				return default(T);
			}
		}

		/// <summary>
		/// True only when the control has a public ReadOnly property set to true. Controls without
		/// one count as editable.
		/// </summary>
		private static bool IsReadOnly(Control control)
		{
			PropertyInfo readOnlyPropertyInfo = control.GetType().GetProperty("ReadOnly");

			return readOnlyPropertyInfo != null && (bool)readOnlyPropertyInfo.GetValue(control, null);
		}

		private static bool IsEmpty(Control control)
		{
			if (control == null)
			{
				return false;
			}

			// For grid combo boxes, emptiness depends on SelectedValue, not Text. If the property
			// is missing, the combo box counts as not empty.
			if (control.GetType().Name == "ExtendedGridComboBox" || control.GetType().Name == "XGridComboBox")
			{
				PropertyInfo selectedValue = control.GetType().GetProperty("SelectedValue");

				if (selectedValue != null)
				{
					object value = selectedValue.GetValue(control, null);

					return value == null || string.IsNullOrEmpty(value.ToString());
				}

				return false;
			}

			return string.IsNullOrEmpty(control.Text);
		}

		/// <summary>
		/// Asks the nearest ancestor that owns a marker provider, starting at Parent, through its
		/// public GetMandatory method. Returns false when no ancestor, provider or method is found.
		/// </summary>
		private static bool IsMandatory(Control control)
		{
			Control parentControl = control.Parent;
			IMarkerProviderOwner mandatoryMarkersProvider = null;

			while (parentControl != null && mandatoryMarkersProvider == null)
			{
				if (parentControl is IMarkerProviderOwner)
				{
					mandatoryMarkersProvider = parentControl as IMarkerProviderOwner;
				}

				parentControl = parentControl.Parent;
			}

			if (mandatoryMarkersProvider != null && mandatoryMarkersProvider.MarkerProvider != null)
			{
				MethodInfo isMandatoryMethod = mandatoryMarkersProvider.MarkerProvider.GetType().GetMethod("GetMandatory");

				if (isMandatoryMethod != null)
				{
					return (bool)isMandatoryMethod.Invoke(mandatoryMarkersProvider.MarkerProvider, new object[] { control });
				}
			}

			return false;
		}
	}
}
