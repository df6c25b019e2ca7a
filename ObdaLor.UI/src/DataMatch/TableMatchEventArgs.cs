using System;


namespace ObdaLor.UI.DataMatch
{
    /// <summary>
    /// Argument to pass around for displaying results of data matching
    /// </summary>
    public class TableMatchEventArgs : EventArgs
    {
        /// <summary>
        /// Table Connection to display in results section
        /// </summary>
        public TableConnectionDisplayModel DisplayModel { get; set; }

        /// <summary>
        /// String containing results of matching
        /// </summary>
        public string MatchString { get; set; }
    }
}
