/*
 * Person is the grid row type and raises PropertyChanged only when PersonType is replaced by a
 * different object. PersonType is a plain pair of ID and job title, and its ToString returns the
 * title.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace ForeignKeyForSilverlight
{
    public class Person : INotifyPropertyChanged
    {
        private PersonType personType;

        public PersonType PersonType
        {
            get
            {
                return personType;
            }
            set
            {
                // A separate PersonType with equal values still triggers a notification, but
                // assigning the same instance again does not.
                if(!object.ReferenceEquals(personType, value))
                {
                    personType = value;
                    this.OnPropertyChanged("PersonType");
                }
            }
        }

        private string employeeName;

        public string EmployeeName
        {
            get { return employeeName; }
            // No notification is raised here, so bound views are not told when EmployeeName is set
            // from code.
            set { employeeName = value; }
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

    public class PersonType
    {
        private int personTypeID;

        public int PersonTypeID
        {
            get { return personTypeID; }
            set { personTypeID = value; }
        }

        private string jobTitle;

        public string JobTitle
        {
            get { return jobTitle; }
            set { jobTitle = value; }
        }

        public override string ToString()
        {
            // Returns null when no title is set.
            return jobTitle;
        }
    }
}
