/*
 * Serves as the entry object that the host loads. Initialize configures logging, loads the
 * application config from the app-data folder, builds the main controller and the backstage, and
 * then obtains the MapBasic application handle. The remaining methods are what the host calls:
 * dialogs, resources, version and help. ProcessCommandUri dispatches text commands by prefix. Each
 * command it recognises writes its result, either a JSON string or an empty string for no result,
 * to the MapBasic global variable CommandUriResult and returns true; an unknown command returns
 * false. Unload tears down the controller and then the backstage.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Interop;
using log4net;
using MapInfo.Types;
using Newtonsoft.Json;
using ObdaLor.Common.Config;
using ObdaLor.Common.Properties;
using ObdaLor.Common.Utils;
using ObdaLor.Common.Utils.Logging;
using ObdaLor.Controllers;
using ObdaLor.SpectrumSpatialInterop.Json;
using ObdaLor.SpectrumSpatialInterop.Spatial.Common;
using ObdaLor.About;

namespace ObdaLor
{
    public class ObdaLorAddIn : CrossAppDomainObject
    {
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private IMapInfoPro _mapInfoApplication;
        private ObdaLorAddInController _addinController;
        private BackStageController _backStageController;
        private ApplicationConfig _appConfig;

        /// <summary>
        /// Set at the end of Initialize and used only to reach the CommandUriResult global variable
        /// and the print command.
        /// </summary>
        private IMapBasicApplication ThisApplication { get; set; }
        
        /// <summary>
        /// Logging is configured first so that the controller and backstage setup, and the log line
        /// below, write through the configured logger. The config object is created before the
        /// controller because the controller receives it.
        /// </summary>
        public void Initialize(IMapInfoPro mapInfoApplication, string mbxName)
        {
            LoggingUtilities.ConfigureLog();
            _mapInfoApplication = mapInfoApplication;
            _appConfig = new ApplicationConfig(PluginUtilities.GetAppDataFolder());

            _addinController = new ObdaLorAddInController(_mapInfoApplication, _appConfig);
            _addinController.Initialize();

            _backStageController = new BackStageController(this, mapInfoApplication);
            _backStageController.SetupBackstage();

            Log.Info(LoggingStrings.L1001);
            //According to https://github.com/MapInfo/miprointeropexamples, this 
            //is what we have to do to get IMapBasicApplication.
            ThisApplication = _mapInfoApplication.GetMapBasicApplication(mbxName);
        }

        /// <summary>
        /// The controller is unloaded before the backstage entries are removed.
        /// </summary>
        public void Unload()
        {
            _addinController.Unload();
            _backStageController.Unload();
        }

        //This will be the method that our main tab button on the ribbon bar will 
        //call to open our try-it dialog.
        public void ShowConnectionDialog()
        {
            // A signed-in user goes to the home page; otherwise the connection dialog is shown
            // instead.
            if (SpectrumSpatialInterop.SpectrumUser.Instance.IsAuthenticated)
            {
                _addinController.ShowHomePage();
            }
            else
            {
                _addinController.ShowConnectionDialog();
            }
        }
        /// <summary>
        /// Delegates the lookup of a named string resource to the controller.
        /// </summary>
        public string GetStringResource(string itemName) => _addinController.GetStringResource(itemName);

        /// <summary>
        /// Used in main tab item.
        /// </summary>
        /// <returns>The plugin icon.</returns>
        public string GetPluginIconPath() => PluginUtilities.GetPluginIcon();

        /// <summary>
        /// Used in the about dialogue.
        /// </summary>
        public void ShowAboutDialog()
        {
            var aboutDialog = new AboutDialog(_mapInfoApplication, GetFileVersionInfoOfAssembly());
            var windowInteropHelper = new WindowInteropHelper(aboutDialog);
            // Making the host's main window the owner keeps the WPF dialog tied to it; ShowDialog
            // then blocks until the dialog closes.
            windowInteropHelper.Owner = _mapInfoApplication.MainHwnd;
            aboutDialog.ShowDialog();
        }

        /// <summary>
        /// The command parameter is ignored; the dialog is always opened with false.
        /// </summary>
        public void ShowServersDialog(object parameter)
        {
            _addinController.ShowServersDialog(false);
        }

        //This is a Misnomer, it really is "Search for help..." box command
        public void ShowHelp() => PluginUtilities.LaunchHelp();

        /// <summary>
        /// Can be accessed via --debug command-line argument, may be useful
        /// to keep around.
        /// </summary>
        /// <returns></returns>
        public string GetVersionNumber()
        {
            var versionInfo = GetFileVersionInfoOfAssembly();
            
            return versionInfo.ProductVersion;
        }

        private FileVersionInfo GetFileVersionInfoOfAssembly()
        {
            // Reads the version resource of the assembly file this code runs from, so the About
            // dialog and GetVersionNumber report the same data.
            return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Leave this here, as it can be used to print information to the popup
        /// console a user owns, for debugging or informational purposes.
        /// </summary>
        /// <param name="msg">The message.</param>
        private void Print(string msg)
        {
            // MapBasic string literals escape a double quote by doubling it, so a message reading
            // say "hi" is sent as print "say ""hi""". A null message leaves escapedMsg null, which
            // the interpolation writes as an empty string, giving print "".
            var escapedMsg = msg?.Replace("\"", "\"\"");
            _mapInfoApplication.RunMapBasicCommand($"print \"{escapedMsg}\"", false);
        }

        List<int> _fcnids = new List<int>();
        /// <summary>
        /// Matching uses StartsWith, so whatever follows a command name is ignored, except in the
        /// browse commands, where the rest of the text is read as a path. The checks run in order
        /// and the first matching prefix wins.
        /// </summary>
        public bool ProcessCommandUri(string commandUri)
        {
            // Both prefixes open the same dialog, so the preferences command is an alias for the
            // servers command.
            if (commandUri.StartsWith("showServersDialog") || commandUri.StartsWith("showPreferencesDialog"))
            {
                _addinController.ShowServersDialog(false);
                return true;
            }

            if (commandUri.StartsWith("listNamedConnections"))
            {
                try
                {
                    // The sign-in page is shown, and the server is queried only once signed in.
                    if (!SpectrumSpatialInterop.SpectrumUser.Instance.IsAuthenticated)
                    {
                        _addinController.ShowConnectionDialog();
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                        return true;
                    }

                    // Wait blocks the calling thread until the server replies; a failure arrives
                    // wrapped in an AggregateException, which is why the catch below prints the
                    // inner exception's message when there is one.
                    var task = _addinController.NamedResourceHelper.GetNamedConnectionsFromServer();
                    task.Wait();
                    var connectionList = task.Result;

                    foreach (var c in connectionList)
                    {
                        Print(c.Name + ": " + c.Type.ToString());
                    }

                    // Entries that are null are left out of the JSON; each connection is also
                    // printed to the console as Name: Type before the JSON is stored.
                    string jsonResult = JsonConvert.SerializeObject(connectionList, JsonUtilities.IgnoreNullSerializationSettings());
                    ThisApplication.GetGlobalVariable("CommandUriResult").Value = jsonResult;
                    return true;
                }
                catch (Exception ex)
                {
                    // On failure the server's message is printed and the result is empty.
                    Print((ex.InnerException ?? ex).Message);
                    // After a failure the method still returns true, because the command was
                    // recognised even though it produced no result.
                    ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                }
                return true;
            }

            if (commandUri.StartsWith("getConnectionConfig"))
            {
                // Needs no sign-in; the stored connection config is returned as JSON.
                string jsonResult = JsonConvert.SerializeObject(_addinController.ApplicationConfig.GetConnectionConfig(), JsonUtilities.IgnoreNullSerializationSettings());
                ThisApplication.GetGlobalVariable("CommandUriResult").Value = jsonResult;
                return true;
            }

            if (commandUri.StartsWith("browseNamedConnections"))
            {
                try
                {
                    //Browse the NC server first.
                    string repoPath = commandUri.Substring("browseNamedConnections".Length);
                    //trim any leading "/" or "\" characters.
                    repoPath = repoPath.Trim(new[] { '\\', '/' });
                    // Trim removes slashes from both ends, so browseNamedConnections/myRepo/ gives
                    // myRepo. When no path follows the command, no login dialog opens and the
                    // current sign-in state decides.
                    if (!string.IsNullOrWhiteSpace(repoPath))
                    {
                        _addinController.ShowLoginDialog(repoPath);
                    }

                    //continue if the login was successful
                    if (!SpectrumSpatialInterop.SpectrumUser.Instance.IsAuthenticated)
                    {
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                        return true;
                    }

                    // A cancelled browse presumably returns empty or whitespace, which is stored
                    // as an empty result below.
                    var result = _addinController.ShowNamedConnectionBrowseDialog();

                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        // The selection is written as an escaped JSON string.
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "{\"selectedValue\": " + JsonConvert.ToString(result) + "}";
                    }
                    else
                    {
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                    }
                }
                catch
                {
                    // Any failure, whether in the login dialog or the browse, produces an empty
                    // result and not an exception for the caller.
                    ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                }
                return true;
            }

            if (commandUri.StartsWith("browseRepositoryFolders"))
            {
                try
                {
                    //Browse the NC server first.
                    string repoPath = commandUri.Substring("browseRepositoryFolders".Length);
                    //trim any leading "/" or "\" characters.
                    repoPath = repoPath.Trim(new[] { '\\', '/' });
                    if (!string.IsNullOrWhiteSpace(repoPath))
                    {
                        _addinController.ShowLoginDialog(repoPath);
                    }

                    //continue if the login was successful
                    if (!SpectrumSpatialInterop.SpectrumUser.Instance.IsAuthenticated)
                    {
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                        return true;
                    }

                    // Only folder resources can be chosen here, and the selected path is returned
                    // in the same selectedValue JSON shape.
                    var result = _addinController.ShowRepoBrowser(Resources.RepoBrowserDialog_Title_BrowseRepoFolder, new List<ResourceType> { ResourceType.Folder});

                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "{\"selectedValue\": " + JsonConvert.ToString(result) + "}";
                    }
                    else
                    {
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                    }
                }
                catch
                {
                    ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                }
                return true;
            }

            if (commandUri.StartsWith("browseConnectionFolders"))
            {
                try
                {
                    //Browse the NC server first.
                    string repoPath = commandUri.Substring("browseConnectionFolders".Length);
                    //trim any leading "/" or "\" characters.
                    repoPath = repoPath.Trim(new[] { '\\', '/' });
                    // This command requires a path; unlike the other browse commands, an empty
                    // path stops at once with an empty result.
                    if (string.IsNullOrWhiteSpace(repoPath))
                    {
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                        return true;
                    }

                    string origRepoPath = repoPath;
                    // Only a backslash splits the server part from the folder part. For example,
                    // myRepo\Data gives a separator index of 6, so the login uses myRepo and the
                    // browse path is Data; myRepo on its own has no separator and browses /myRepo
                    // under the current sign-in.
                    int indexOfSep = repoPath.IndexOf("\\");
                    string browsePath = null;

                    if (indexOfSep == -1)
                    {
                        //The authenticated server must exist for the repository to contain folders, so go right to browsing NC server folders
                        //continue if the server is authenticated
                        if (!SpectrumSpatialInterop.SpectrumUser.Instance.IsAuthenticated)
                        {
                            ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                            return true;
                        }

                        // With no separator, the whole trimmed text is used as a root folder path,
                        // and no login dialog is shown.
                        browsePath = "/" + repoPath;

                    }
                    else
                    {
                        repoPath = repoPath.Substring(0, indexOfSep);
                        _addinController.ShowLoginDialog(repoPath);
                        //continue if the login was successful
                        if (!SpectrumSpatialInterop.SpectrumUser.Instance.IsAuthenticated)
                        {
                            ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                            return true;
                        }
                        // Taken from the original trimmed text, because repoPath has already been
                        // cut down to the server part.
                        browsePath = origRepoPath.Substring(indexOfSep + 1);
                        
                    }

                    // Catches input such as myRepo\ whose text after the separator is empty, so
                    // the folder dialog is not opened without a path.
                    if (string.IsNullOrWhiteSpace(browsePath))
                    {
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                        return true;
                    }

                    // A non-empty selection is wrapped as {"selectedValue": ...} using
                    // JsonConvert.ToString, which quotes the path and escapes any backslashes in
                    // it.
                    var result = _addinController.ShowNamedConnectionFolderBrowseDialog(browsePath);

                    if (!string.IsNullOrWhiteSpace(result))
                    {
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "{\"selectedValue\": " + JsonConvert.ToString(result) + "}";
                    }
                    else
                    {
                        ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                    }
                }
                catch
                {
                    ThisApplication.GetGlobalVariable("CommandUriResult").Value = "";
                }
                return true;
            }
            return false;
        }
    }
}
