// Stand-in for the grid library that Page.xaml names, with its grid and combo box: only what src/ and
// example/ call. Columns are generated from the item class; a cell is shown as its value's ToString.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class RadGridView : Control
    {
        private IEnumerable itemsSource;
        private GridViewCellEditor editor;
        private GridViewDataColumn editedColumn;

        public List<GridViewDataColumn> Columns { get; } = new List<GridViewDataColumn>();

        public IEnumerable ItemsSource
        {
            set
            {
                itemsSource = value;
                Columns.Clear();
                foreach (PropertyInfo property in value.Cast<object>().First().GetType().GetProperties().OrderBy(p => p.MetadataToken))
                    Columns.Add(new GridViewDataColumn { Property = property });
            }
        }

        public GridViewCellEditor BeginEdit(int row, int column)
        {
            editedColumn = Columns[column];
            editor = editedColumn.EditorSettings.CreateEditor();
            editor.DataContext = itemsSource.Cast<object>().ElementAt(row);
            editor.ApplyTemplate();
            return editor;
        }

        public void CommitEdit()
        {
            editedColumn.Property.SetValue(editor.DataContext, editor.Value);
        }

        /// <summary>
        /// Prints each item on its own line with its column values joined by " | "; the library's
        /// grid has no such ToString.
        /// </summary>
        public override string ToString()
        {
            return string.Join(Environment.NewLine, itemsSource.Cast<object>().Select(item => string.Join(" | ", Columns.Select(column => column.Property.GetValue(item)))));
        }
    }

    public class GridViewDataColumn
    {
        internal PropertyInfo Property;

        public EditorSettings EditorSettings { get; set; }
    }

    public class RadComboBox : ItemsControl
    {
        private object selectedItem;

        public event SelectionChangedEventHandler SelectionChanged;

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            }
        }

        public object SelectedValue
        {
            get { return selectedItem; }
        }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public abstract class EditorSettings
    {
        internal abstract GridViewCellEditor CreateEditor();
    }

    public class EditorSettings<TEditor> : EditorSettings where TEditor : GridViewCellEditor, new()
    {
        internal override GridViewCellEditor CreateEditor()
        {
            return new TEditor { EditorSettings = this };
        }
    }

    public class GridViewCellEditor : Control
    {
        public EditorSettings EditorSettings { get; internal set; }
        public object Value { get; set; }

        public DependencyObject EditorElement
        {
            get { return GetTemplateChild("PART_EditorControl"); }
        }
    }
}
