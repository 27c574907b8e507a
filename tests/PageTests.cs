/*
 * Xunit tests that start the App as the host would and check the grid it loads: the rows shown at
 * start, editing a job title through the combo box editor and committing it back to the person,
 * and how an exception thrown during a user action is reported through the page's script.
 */
using System;
using System.IO;
using System.Linq;
using ForeignKeyForSilverlight;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Xunit;

public class PageTests
{
    private static RadGridView Start(App app)
    {
        app.Start();
        return (RadGridView)app.RootVisual.FindName("radGridViewEditorSettings");
    }

    [Fact]
    public void StartShowsThePeopleWithTheComboBoxEditorOnTheJobTitleColumn()
    {
        RadGridView grid = Start(new App());

        Assert.Equal("General Staff | Johann" + Environment.NewLine + "Manager | Maria", grid.ToString());
        Assert.IsType<CustomComboBoxEditorSettings>(grid.Columns[0].EditorSettings);
    }

    [Fact]
    public void EditingAJobTitleSelectsTheCurrentOneByIdAndStoresThePickedOne()
    {
        RadGridView grid = Start(new App());

        GridViewCellEditor editor = grid.BeginEdit(1, 0);
        RadComboBox comboBox = (RadComboBox)editor.EditorElement;
        Assert.Equal(new[] { "General Staff", "Manager", "Supervisor" }, comboBox.Items.Cast<PersonType>().Select(item => item.JobTitle));
        Assert.Equal("JobTitle", comboBox.DisplayMemberPath);
        comboBox.Focus();
        // Only Focus has run since the editor opened, so it must select the combo box item whose
        // id matches Maria's current job type, 2 (Manager).
        Assert.Equal(2, ((PersonType)comboBox.SelectedItem).PersonTypeID);
        comboBox.SelectedItem = comboBox.Items.Cast<PersonType>().Last();
        grid.CommitEdit();

        Person maria = (Person)editor.DataContext;
        Assert.Equal("Supervisor", maria.PersonType.JobTitle);
        Assert.Equal(3, maria.PersonType.PersonTypeID);
    }

    [Fact]
    public void AnUnhandledErrorIsReportedToThePageWithItsMessageEscaped()
    {
        App app = new App();
        Start(app);
        StringWriter error = new StringWriter();
        // Console.SetError replaces the process-wide error writer, so the script's report ends up
        // in this StringWriter.
        Console.SetError(error);

        app.Act(delegate { throw new InvalidOperationException("say \"no\" to C:\\temp\r\nnow"); });

        // The expected text shows the escaping: the message's double quotes become single quotes
        // and its \r\n becomes \n.
        Assert.StartsWith("Error: Unhandled Error in Silverlight 2 Application say 'no' to C:\\temp\nnow", error.ToString());
    }
}
