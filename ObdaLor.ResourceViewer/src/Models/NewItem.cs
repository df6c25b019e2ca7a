/*
 * A folder name being typed in for a new folder, checked through IDataErrorInfo before it is
 * created. The Created property holds the async creation result for bindings to watch. The checks
 * for an empty name, illegal characters and a duplicate sibling name run in that order. Each
 * failing check overwrites the message, so a duplicate name wins over the earlier errors.
 */
using System;
using ObdaLor.Common.Properties;
using Nito.AsyncEx;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using System.ComponentModel;
using System.Linq;

namespace ObdaLor.ResourceViewer.Models
{
    public class NewItem : RepoItem, IDataErrorInfo
    {
        private readonly ResourceNameValidator _validator = new ResourceNameValidator();
        private string _message;
        private INotifyTaskCompletion<bool> _created;

        public override ResourceType Type => ResourceType.Folder;

        public override string Name
        {
            get => _name;
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged();
                }
            }
        }

        public INotifyTaskCompletion<bool> Created
        {
            get => _created;
            set
            {
                if (_created != value)
                {
                    _created = value;
                    OnPropertyChanged();
                }
            }
        }


        /// <summary>
        /// Only the "Name" column is checked. Any other column returns the message left from the
        /// last Name check.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (columnName != null && columnName == "Name")
                {
                    _message = string.Empty;
                    if (String.IsNullOrEmpty(Name))
                    {
                        _message = Resources.EmptyResourceName;
                    }

                    if (!_validator.IsResourceNameValid(Name))
                    {
                        _message = string.Format(Resources.CannotContainIllegalCharacters,
                            _validator.InvalidCharactersAsCommaSeparatedList);
                    }

                    // Reads the parent's already loaded children. Other NewItem entries are
                    // skipped, so the item is not counted as its own duplicate.
                    var existingChildren = Parent.Children.Result.ToList();
                    var foundChild = existingChildren.Find(child => child.Name == Name && !(child is NewItem));
                    if(foundChild != null)
                    {
                        _message = Resources.DuplicateNamedResource;
                    }
                }

                return _message;
            }
        }

        /// <summary>
        /// Error repeats whatever message the last Name check produced.
        /// </summary>
        public string Error => _message;
    }
}
