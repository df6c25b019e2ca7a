#region using

using System;
using System.Diagnostics;
using log4net;
using MapInfo.Types;

#endregion

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Represents a collection of helpers for executing map basic commands.
    /// </summary>
    public class MapBasicHelper
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Reference to the Map Info Professional Application
        /// </summary>
        /// <remarks>
        /// Used to execute map basic commands.
        /// </remarks>
        private static IMapInfoPro _mapInfoApplication;

        /// <summary>
        /// Initializes the map basic helper instance with the MapInfo Professional (Application) instance.
        /// </summary>
        /// <param name="mapInfoApplication"></param>
        public static void Initialize(IMapInfoPro mapInfoApplication)
        {
            // Every Initialize in these interop classes funnels into this one static field, so the
            // last host instance passed in serves all of them; calls made before any Initialize
            // fail inside the catch blocks below.
            _mapInfoApplication = mapInfoApplication;
        }

        /// <summary>
        /// Evaluates a map basic command and returns the result as a string.
        /// </summary>
        /// <param name="cmd">The map basic command to evaluate</param>
        /// <returns>String containing the result of the evaluation</returns>
        public static string EvalMapBasicCommand(string cmd)
        {
            string result = string.Empty;
            try
            {
                // Any failure is swallowed and the caller gets an empty string, so callers cannot
                // tell an empty result from an error.
                result = _mapInfoApplication.EvalMapBasicCommand(cmd);
            }
            catch (Exception e)
            {
                // This host message is expected when probing range theme styles that do not exist,
                // so it is not logged; every other failure logs both the message and the command.
                if (!e.Message.Contains("RangeThemeInfo: argument 3 invalid. Could not find requested style at the specified thematic layer."))
                {
                    Log.Error(e.Message);
                    Log.Error(cmd);
                }
            }
            return result;
        }

        /// <summary>
        /// Evaluates a map basic command and returns the result as a string.
        /// </summary>
        /// <param name="cmd">The map basic command to evaluate</param>
        /// <param name="exceptionOccurred">True if an exception occurred while evaluated the map basic. False otherwise.</param>
        /// <returns>String containing the result of the evaluation</returns>
        public static string EvalMapBasicCommand(string cmd, out bool exceptionOccurred)
        {
            exceptionOccurred = false;
            string result = string.Empty;

            try
            {
                result = _mapInfoApplication.EvalMapBasicCommand(cmd);
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
                Log.Error(cmd);
                // Lets callers tell a failed evaluation apart from a command that really returned
                // an empty string.
                exceptionOccurred = true;
            }
            return result;
        }

        /// <summary>
        /// Executes a map basic command and displays its result in mapinfo environment.
        /// </summary>
        /// <param name="cmd">The map basic command to execute.</param>
        /// <param name="echo">Display the command result in MapInfo Professional environment.</param>
        public static void RunMapBasicCommand(string cmd, bool echo)
        {
            try
            {
                // Failures are logged and swallowed, so the caller is never told the command did
                // not run.
                _mapInfoApplication.RunMapBasicCommand(cmd, echo);
            }
            catch (Exception e)
            {
                Log.Error(e.Message);
                Log.Error(cmd);
            }
        }
        /// <summary>
        /// print output to MiPro Command Window for debugging purpose
        /// </summary>
        /// <param name="message"></param>
        [Conditional("DEBUG")]
        public static void DebugPrintToMiPro(string message)
        {
            // The message is placed inside double quotes unescaped, so a message that contains a
            // quote breaks the printed command. The whole call is removed from builds without
            // DEBUG.
            RunMapBasicCommand(String.Format("Print \"{0}\" + CHR$(13)", message), false);
        }
    }
}
