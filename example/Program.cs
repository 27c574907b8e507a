// The start: does the Silverlight plug-in's part and no more. It starts the application, raises Loaded
// and prints the grid; then each line of standard input, "ROW TITLE", is one user action that edits
// that row's job title, and the grid is printed again.
using System;
using System.Linq;
using ForeignKeyForSilverlight;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

class Program
{
    static void Main()
    {
        App app = new App();
        app.Start();
        RadGridView grid = (RadGridView)app.RootVisual.FindName("radGridViewEditorSettings");
        Console.WriteLine(grid);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            app.Act(delegate { EditJobTitle(grid, line); });
            Console.WriteLine(grid);
        }
        app.Stop();
    }

    static void EditJobTitle(RadGridView grid, string line)
    {
        string[] parts = line.Split(' ', 2);
        GridViewCellEditor editor = grid.BeginEdit(int.Parse(parts[0]), 0);
        RadComboBox comboBox = (RadComboBox)editor.EditorElement;
        comboBox.Focus();
        comboBox.SelectedItem = comboBox.Items.Cast<PersonType>().First(item => item.JobTitle == parts[1]);
        grid.CommitEdit();
    }
}
