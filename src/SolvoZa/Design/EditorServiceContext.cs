/*
 * Lets a component designer run a UITypeEditor or collection editor outside the property grid by
 * serving as the editor's type descriptor context, service provider and editor service. EditValue
 * looks up the named property, runs its editor with this context, and writes back a changed value.
 * The three-argument constructor adds a designer verb that opens the collection editor for the
 * target property. Change notifications and other services come from the component's site.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace SolvoZa.Design
{
	internal class EditorServiceContext : IWindowsFormsEditorService, ITypeDescriptorContext, IServiceProvider
	{
		private IComponentChangeService _componentChangeSvc;
		private ComponentDesigner _designer;
		private PropertyDescriptor _targetProperty;


		internal EditorServiceContext(ComponentDesigner designer)
		{
			_designer = designer;
		}

		/// <summary>
		/// With no property given, the component's default property is used only if its type
		/// implements ICollection; otherwise the target stays null.
		/// </summary>
		internal EditorServiceContext(ComponentDesigner designer, PropertyDescriptor prop)
		{
			_designer = designer;
			_targetProperty = prop;

			if (prop == null)
			{
				prop = TypeDescriptor.GetDefaultProperty(designer.Component);

				if (prop != null && typeof(ICollection).IsAssignableFrom(prop.PropertyType))
					_targetProperty = prop;
			}
		}

		internal EditorServiceContext(ComponentDesigner designer, PropertyDescriptor prop, string newVerbText)
			: this(designer, prop)
		{
			_designer.Verbs.Add(new DesignerVerb(newVerbText, OnEditItems));
		}


		// Редактирует свойство
		public static object EditValue(ComponentDesigner designer, object objectToChange, string propName)
		{
			PropertyDescriptor prop = TypeDescriptor.GetProperties(objectToChange)[propName];
			EditorServiceContext context = new EditorServiceContext(designer, prop);
			UITypeEditor editor = prop.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
			object oldValue = prop.GetValue(objectToChange);
			object returnValue = editor.EditValue(context, context, oldValue);

			// A reference comparison: an editor that returns the same instance, such as a
			// collection edited in place, skips SetValue.
			if (returnValue != oldValue)
			{
				try
				{
					// A CheckoutException from SetValue is swallowed, and the edited value is
					// still returned.
					prop.SetValue(objectToChange, returnValue);
				}
				catch (CheckoutException) { }
			}

			return returnValue;
		}

		// Обработка события выбора редактирования элемента
		private void OnEditItems(object sender, EventArgs e)
		{
			object value = _targetProperty.GetValue(_designer.Component);

			if (value != null)
			{
				CollectionEditor editor = TypeDescriptor.GetEditor(value, typeof(UITypeEditor)) as CollectionEditor;

				if (editor != null)
					editor.EditValue(this, this, value);
			}
		}


		#region ITypeDescriptorContext

		void ITypeDescriptorContext.OnComponentChanged()
		{
			ChangeService.OnComponentChanged(_designer.Component, _targetProperty, null, null);
		}

		bool ITypeDescriptorContext.OnComponentChanging()
		{
			// A cancelled checkout returns false so the editor drops the change; any other
			// checkout exception is rethrown.
			try { ChangeService.OnComponentChanging(_designer.Component, _targetProperty); }
			catch (CheckoutException exception)
			{
				if (exception != CheckoutException.Canceled)
					throw;

				return false;
			}

			return true;
		}

		object IServiceProvider.GetService(Type serviceType)
		{
			// Answers with itself for the context and editor service, otherwise asks the
			// component's site; an unsited component yields null.
			if (serviceType == typeof(ITypeDescriptorContext) || serviceType == typeof(IWindowsFormsEditorService))
				return this;

			if (_designer.Component.Site != null)
				return _designer.Component.Site.GetService(serviceType);

			return null;
		}

		#endregion


		#region IWindowsFormsEditorService

		/// <summary>
		/// Drop-down requests are ignored; only editors that use ShowDialog display anything
		/// through this context.
		/// </summary>
		void IWindowsFormsEditorService.CloseDropDown() { }
		void IWindowsFormsEditorService.DropDownControl(Control control) { }

		DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog)
		{
			IUIService service = (IUIService)((IServiceProvider)this).GetService(typeof(IUIService));

			// IUIService is preferred so the host parents the dialog; otherwise the component is
			// the owner if it is a window.
			return (service != null) ? service.ShowDialog(dialog) : dialog.ShowDialog(_designer.Component as IWin32Window);
		}

		#endregion


		#region PROPERTIES

		// Сервис уведомления об изменениях
		private IComponentChangeService ChangeService
		{
			get
			{
				// Resolved lazily on first use and cached.
				if (_componentChangeSvc == null)
					_componentChangeSvc = (IComponentChangeService)((IServiceProvider)this).GetService(typeof(IComponentChangeService));

				return _componentChangeSvc;
			}
		}

		#endregion


		#region ITypeDescriptorContext

		IContainer ITypeDescriptorContext.Container
		{
			get
			{
				return (_designer.Component.Site != null) ? _designer.Component.Site.Container : null;
			}
		}

		object ITypeDescriptorContext.Instance
		{
			get { return _designer.Component; }
		}

		PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
		{
			get { return _targetProperty; }
		}

		#endregion
	}
}
