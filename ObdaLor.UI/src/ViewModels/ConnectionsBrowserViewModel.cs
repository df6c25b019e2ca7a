/*
 * Lets the user pick a different named connection for a table that needs rematching. The
 * constructor lists the matcher's ordered connections of the kind the local table needs (jdbc for
 * ODBC and GeoPackage, file otherwise). It leaves out the table's current connection and sample
 * connections. `DataMatchCommand` tests one chosen connection against a copy of the table and
 * stores the outcome on that display item. `VerifyCurrentSelection` turns a stored outcome into
 * `NewPath`. `ExecuteOkCommand` writes the selected item's matched server fields back onto the
 * original table model. Until OK runs, the original is left unchanged.
 */
using ObdaLor.Common;
using ObdaLor.Common.Properties;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource;
using ObdaLor.SpectrumSpatialInterop.Spatial.NamedResource.Stubbs;
using ObdaLor.UI.Commands;
using ObdaLor.UI.DataMatch;
using ObdaLor.UI.Definitions;
using ObdaLor.UI.Interfaces;
using ObdaLor.UI.Utils;
using Nito.AsyncEx;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ObdaLor.UI.ViewModels
{
    [ExcludeFromCodeCoverage]
    public class ConnectionsBrowserViewModel : ViewModelBase
    {
        private ObservableCollection<ConnectionDisplayItem> _connectionDisplayItems;
        private INotifyTaskCompletion<bool> _match;
        private ICommand _dataMatch;
        private readonly NamedTableConnectionMatcher _matcher;
        private readonly TableConnectionDisplayModel _tableToBeRematched;
        private string _newPath;
        private NamedConnection _lastConnectionUsed;

        public ConnectionsBrowserViewModel(NamedTableConnectionMatcher matcher, TableConnectionDisplayModel tableToBeRematched)
        {
            _matcher = matcher;
            _tableToBeRematched = tableToBeRematched;
            ConnectionDisplayItems = FilterItemsByNamedConnectionType();
        }

        public ObservableCollection<ConnectionDisplayItem> ConnectionDisplayItems
        {
            get { return _connectionDisplayItems; }
            set
            {
                if (_connectionDisplayItems == value)
                    return;
                _connectionDisplayItems = value;
                OnPropertyChanged(nameof(ConnectionDisplayItems));
            }
        }

        /// <summary>
        /// Fills the `ChangeConnectionLabel` resource format with the table's local tab name.
        /// </summary>
        public string TableName => string.Format(Resources.ChangeConnectionLabel, _tableToBeRematched.LocalTableTabName);

        public NamedConnection LastConnectionUsed
        {
            get { return _lastConnectionUsed; }
            set
            {
                if (_lastConnectionUsed == value)
                    return;
                _lastConnectionUsed = value;
                OnPropertyChanged(nameof(LastConnectionUsed));
            }
        }

        /// <summary>
        /// `Found` is a nullable flag. Null means the item has not been matched yet, and `NewPath`
        /// is then left as it was. False shows the not-found text, and true shows the path of the
        /// table copy stored by the last match.
        /// </summary>
        public void VerifyCurrentSelection(ConnectionDisplayItem currentSelection)
        {
            if (currentSelection.Found != null)
                NewPath = currentSelection.Found == false ? Resources.TableNotFound : currentSelection.AssociatedTable.ServerTablePath;
        }

        public ICommand DataMatchCommand => _dataMatch ?? (_dataMatch = new DelegateCommand(ExecuteDataMatch));

        public INotifyTaskCompletion<bool> Match
        {
            get { return _match; }
            set
            {
                if (_match == value)
                    return;
                _match = value;
                OnPropertyChanged(nameof(Match));
            }
        }

        public string NewPath
        {
            get { return _newPath; }
            set
            {
                if (_newPath == value)
                    return;
                _newPath = value;
                OnPropertyChanged(nameof(NewPath));
            }
        }

        /// <summary>
        /// A null selection does nothing. Otherwise it copies the four server-side values from the
        /// item's `AssociatedTable`, which `ExecuteDataMatch` sets after a completed match.
        /// </summary>
        public void ExecuteOkCommand(ConnectionDisplayItem currentSelection)
        {
            if (currentSelection == null) return;

            _tableToBeRematched.ServerConnection = currentSelection.AssociatedTable.ServerConnection;
            _tableToBeRematched.ServerTable = currentSelection.AssociatedTable.ServerTable;
            _tableToBeRematched.ServerTablePath = currentSelection.AssociatedTable.ServerTablePath;
            _tableToBeRematched.TableExistsOnServer = currentSelection.AssociatedTable.TableExistsOnServer;
        }

        /// <summary>
        /// Runs as `async void` from the command, so `param` must be a `ConnectionDisplayItem` and
        /// failures cannot reach the caller. Any exception is swallowed, leaving the item's
        /// `Found`, `AssociatedTable` and `NewPath` as they were.
        /// </summary>
        private async void ExecuteDataMatch(object param)
        {
            var selectedItem = (ConnectionDisplayItem)param;
            var selectedConnection = selectedItem.Connection;
            if (selectedConnection == null) return;

            // A one-entry list ranked `PREFERRED` limits the matcher to the single connection the
            // user selected.
            var orderedConnection = new List<OrderedNamedConnection>
            {
                new OrderedNamedConnection(NamedConnectionRank.PREFERRED, selectedConnection)
            };

            // Matching runs on a copy so the original table keeps its server fields until
            // `ExecuteOkCommand`.
            var copyOfTableToBeRematched = MakeCopy(_tableToBeRematched);
            LastConnectionUsed = selectedConnection;
            // Exposed through `NotifyTaskCompletion` so the view can bind to the match's running
            // and completed state.
            Match = NotifyTaskCompletion.Create(() => _matcher.GetConnectionMatch(copyOfTableToBeRematched, orderedConnection));
            try
            {
                selectedItem.Found = await Match.Task;
                // Shows the matched path from the copy when `Found` is true, and the not-found
                // text for false or null.
                NewPath = selectedItem.Found == true ? copyOfTableToBeRematched.ServerTablePath : Resources.TableNotFound;
                selectedItem.AssociatedTable = copyOfTableToBeRematched;
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                // Runs whether the match succeeded, failed or threw, so each attempt ends by
                // clearing the matcher's usage state.
                _matcher.ClearUsagesInCurrentDataMatch();
            }
        }

        /// <summary>
        /// A connection is skipped if it has the same name as the table's current connection, has a
        /// different connection type from the one inferred, or is a sample connection. For example,
        /// an ODBC-linked table sees only jdbc connections other than its own.
        /// </summary>
        private ObservableCollection<ConnectionDisplayItem> FilterItemsByNamedConnectionType()
        {
            var filteredDisplayItems = new ObservableCollection<ConnectionDisplayItem>();
            var expectedConnectionType = InferConnectionType();
            foreach (var returnedConnection in _matcher.OrderedNamedConnections)
            {
                if (returnedConnection.NamedConnection.Name == _tableToBeRematched.ServerConnection ||
                    returnedConnection.NamedConnection.Definition.ConnectionType != expectedConnectionType ||
                    ViewHelper.IsConnectionFromSamples(returnedConnection.NamedConnection.Name)) continue;
                filteredDisplayItems.Add(new ConnectionDisplayItem(returnedConnection.NamedConnection, null));
            }

            return filteredDisplayItems;
        }

        /// <summary>
        /// Database (ODBC) and GeoPackage tables only match jdbc connections; every other local table type
        /// maps to file connections.
        /// </summary>
        private BrowseConnectionType InferConnectionType()
        {
            if (_tableToBeRematched.LocalTableType == MiProInterOp.TableType.ODBC_Linked || _tableToBeRematched.LocalTableType == MiProInterOp.TableType.ODBC_Live ||
                _tableToBeRematched.LocalTableType == MiProInterOp.TableType.GeoPackage)
                return BrowseConnectionType.jdbc;
            else
                return BrowseConnectionType.file;
        }

        /// <summary>
        /// Copies only the local-side and lookup fields. `ServerConnection`, `ServerTable`,
        /// `ServerTablePath` and `TableExistsOnServer` keep their defaults on the copy, and after a
        /// match `ExecuteOkCommand` reads them from it.
        /// </summary>
        private static TableConnectionDisplayModel MakeCopy(TableConnectionDisplayModel original)
        {
            return new TableConnectionDisplayModel
            {
                LocalTableType = original.LocalTableType,
                LocalTableFullPath = original.LocalTableFullPath,
                LocalTableName = original.LocalTableName,
                TableSchemaName = original.TableSchemaName,
                TableDatabaseTableName = original.TableDatabaseTableName,
                TableDatabaseTypeName = original.TableDatabaseTypeName,
                TableGeopackageTableName = original.TableGeopackageTableName,
                NamedTableExistsOnServer = original.NamedTableExistsOnServer
            };
        }
    }
}
