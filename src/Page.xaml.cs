/*
 * Fills the grid with two sample Person rows. Once the page has loaded, it gives the first column
 * combo box editor settings, so editing that cell picks a job title from a three-entry PersonType
 * list. CustomComboBoxEditorSettings only carries the items and display path that
 * CustomComboBoxEditor reads when its template is applied.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls;
using System.Windows;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls.GridView;
using System.Collections.Generic;
using System.Collections;

namespace ForeignKeyForSilverlight
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();
            // The grid's columns are generated from Person, so Columns[0] later refers to the job
            // title column; reordering Person's properties changes which column gets the editor.
            this.radGridViewEditorSettings.ItemsSource = CreatePersonsList();
            // The editor settings are attached later, in Page_Loaded, which reads the grid's
            // Columns collection.
            this.Loaded += new RoutedEventHandler(Page_Loaded);
        }


        private ObservableCollection<Person> CreatePersonsList()
        {
            ObservableCollection<Person> list = new ObservableCollection<Person>();
            // These PersonType objects are separate from those in CreatePersonTypeList and only
            // share IDs and titles with them.
            list.Add(new Person() { PersonType = new PersonType() { PersonTypeID = 1, JobTitle = "General Staff" }, EmployeeName = "Johann" });
            list.Add(new Person() { PersonType = new PersonType() { PersonTypeID = 2, JobTitle = "Manager" }, EmployeeName = "Maria" });
            return list;
        }

        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            CustomComboBoxEditorSettings comboBoxEditorSettings = new CustomComboBoxEditorSettings();
            comboBoxEditorSettings.ItemsSource = CreatePersonTypeList();
            // Names the PersonType property shown for each item; the editor binds it as a plain
            // string.
            comboBoxEditorSettings.DisplayMemberPath = "JobTitle";
            ((GridViewDataColumn)this.radGridViewEditorSettings.Columns[0]).EditorSettings = comboBoxEditorSettings;
        }

        private IEnumerable CreatePersonTypeList()
        {
            // ID 3, Supervisor, appears in no row at start and can reach a row only through the
            // editor.
            return new List<PersonType>() { new PersonType() { PersonTypeID = 1, JobTitle = "General Staff" }, new PersonType() { PersonTypeID = 2, JobTitle = "Manager" }, new PersonType() { PersonTypeID = 3, JobTitle = "Supervisor" } };
        }
    }

    /// <summary>
    /// Plain properties with no change notification; an editor reads them once, when it applies its
    /// template.
    /// </summary>
    public class CustomComboBoxEditorSettings : EditorSettings<CustomComboBoxEditor>
    {
        private IEnumerable itemsSource;

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set { itemsSource = value; }
        }

        private string displayMemberPath;

        public string DisplayMemberPath
        {
            get { return displayMemberPath; }
            set { displayMemberPath = value; }
        }
    }
}
