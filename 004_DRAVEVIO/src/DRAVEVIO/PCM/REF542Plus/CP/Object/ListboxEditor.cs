/*
 * Property-grid drop-down editors that show a list box of choices and return the one the user
 * clicks. The base class keeps one list box for every edit, and a click on it closes the
 * drop-down. Each subclass refills the list in EditValue, blocks in DropDownControl until the
 * drop-down closes, then maps the selection back to a value. If nothing is selected, the base
 * EditValue returns the incoming value unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DRAVEVIO.PCM.Data;

namespace DRAVEVIO.PCM.REF542Plus.CP.Object
{
	public abstract class ListboxEditor : UITypeEditor
	{
		protected ListBox listBox;
		protected IWindowsFormsEditorService editorService;
		
		public ListboxEditor() : base ()
		{
			listBox = new ListBox();
			// Closing the drop-down here is what lets DropDownControl return inside EditValue.
			listBox.Click += new EventHandler(listBox_ItemSelected);
		}
		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
	
		private void listBox_ItemSelected(object sender, EventArgs e)
		{
			// editorService is set by the subclass EditValue before the list is shown, so it is
			// available when a click happens.
			editorService.CloseDropDown();
		}
	}

	public class SingleChoiceEditor : ListboxEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// The same list box is reused, so entries from the previous edit must be removed
			// first.
			listBox.Items.Clear();
			
			editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			
			EnumeratedValuesAttribute attribute =
				(EnumeratedValuesAttribute)context.PropertyDescriptor.Attributes[typeof(EnumeratedValuesAttribute)];
			if (attribute != null)
			{
				foreach (EnumeratedValue enumValue in attribute.Values)
				{
					listBox.Items.Add(enumValue.Description);	
				}			
			}
			
			editorService.DropDownControl(listBox);
			
			if (listBox.SelectedItem != null)
			{
				string description = listBox.SelectedItem.ToString();
				// Matching is by description text, so if two values share a description the first
				// one wins.
				foreach (EnumeratedValue enumValue in attribute.Values)
				{
					if (enumValue.Description == description)
					{
						return enumValue;
					}
				}
			}
			
			return base.EditValue(context, provider, value);
		}
	}
	
	public delegate string[] GetDynamicEnumListContentsDelegate(IDataStructureObject dso);
	
	public class SingleChoiceDynamicEditor : ListboxEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			listBox.Items.Clear();
			
			// A leading empty entry lets the user pick an empty string.
			listBox.Items.Add("");
			
			editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			
			DynamicEnumeratedValuesAttribute attribute =
				(DynamicEnumeratedValuesAttribute)context.PropertyDescriptor.Attributes[typeof(DynamicEnumeratedValuesAttribute)];
			if (attribute != null)
			{
				// The owner object handed to GetValues is reached by casting the grid's instance
				// to PropertyTable and then to PropertyBag.
				IDataStructureObject dso = ((PropertyBag)((PropertyTable)context.Instance)).Owner;
				
				listBox.Items.AddRange(attribute.GetValues(dso));
			}
			
			editorService.DropDownControl(listBox);
			
			if (listBox.SelectedItem != null)
			{
				return listBox.SelectedItem.ToString();
			}
			
			return base.EditValue(context, provider, value);
		}
	}
}
