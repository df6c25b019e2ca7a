namespace ObdaLor.SpectrumSpatialInterop.Spectrum {

    /// <summary>
    /// Statuses returned when getting account status for user
    /// </summary>
    public enum AccountStatus {
        /// <summary>
        /// AccountDisabled and AccountEnabled report whether the account is enabled.
        /// AccountIsSpatialAdmin and AccountIsNotSpatialAdmin report admin rights.
        /// </summary>
        AccountDisabled, AccountEnabled, AccountIsSpatialAdmin, AccountIsNotSpatialAdmin
    }
}
