/*
 * A grid cell editor whose template supplies a RadComboBox as its editor element. Once the
 * template is applied, it enables the combo box and fills its items and display path from the
 * CustomComboBoxEditorSettings attached to the column. When the combo box gets focus, it
 * preselects the row's current PersonType. Every selection change is copied straight into the
 * cell's Value.
 */
using System;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows;
using System.Linq;
using System.Reflection;
namespace ForeignKeyForSilverlight
{
    [TemplatePart(Name = "PART_EditorControl", Type = typeof(ComboBox))]
    public class CustomComboBoxEditor : GridViewCellEditor
    {
        public CustomComboBoxEditor()
        {
            this.DefaultStyleKey = typeof(CustomComboBoxEditor);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The cast throws if the template's editor element is not a RadComboBox.
            RadComboBox comboBoxEditor = (RadComboBox)this.EditorElement;
            comboBoxEditor.IsEnabled = true;
            comboBoxEditor.SelectionChanged += new Telerik.Windows.Controls.SelectionChangedEventHandler(comboBoxEditor_SelectionChanged);

            var properties = typeof(GridViewCellEditor).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            // EditorSettings is looked up by name among GridViewCellEditor's public instance
            // properties; First throws if there is no such property, and the casts below throw
            // unless the column was given CustomComboBoxEditorSettings.
            object editorSettings = properties.Where(property => property.Name == "EditorSettings").First().GetValue(this, null);
            // A binding with a plain value as Source and no Path passes that value once, so later
            // changes to the settings object are not seen.
            Binding displayMemberPathBinding = new Binding();
            displayMemberPathBinding.Mode = BindingMode.OneWay;
            displayMemberPathBinding.Source = ((CustomComboBoxEditorSettings)editorSettings).DisplayMemberPath;
            comboBoxEditor.SetBinding(System.Windows.Controls.ItemsControl.DisplayMemberPathProperty, displayMemberPathBinding);

            Binding itemsSourceBinding = new Binding();
            itemsSourceBinding.Mode = BindingMode.OneWay;
            itemsSourceBinding.Source = ((CustomComboBoxEditorSettings)editorSettings).ItemsSource;
            comboBoxEditor.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, itemsSourceBinding);

            comboBoxEditor.GotFocus += new RoutedEventHandler(comboBoxEditor_GotFocus);
        }

        void comboBoxEditor_GotFocus(object sender, RoutedEventArgs e)
        {
            var person = this.DataContext as Person;
            RadComboBox comboBox = (RadComboBox)sender;
            if (person != null && person.PersonType != null)
            {
                // Items are matched by PersonTypeID, not by reference, because the row's
                // PersonType and the list items are separate objects; for example, Maria's ID 2
                // selects the list's Manager entry, and an ID with no match sets SelectedItem to
                // null.
                comboBox.SelectedItem = comboBox.Items.Cast<PersonType>().Where(item => item.PersonTypeID == person.PersonType.PersonTypeID).FirstOrDefault();
            }
        }

        void comboBoxEditor_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangedEventArgs e)
        {
            RadComboBox comboBox=sender as RadComboBox;
            if(comboBox!=null)
            {
                // The value is written on every selection change, not only when the edit is
                // committed.
                this.Value = comboBox.SelectedValue;
            }
        }
    }
}
