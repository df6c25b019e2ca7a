using ObdaLor.Common.Exceptions;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Stubbs;
using ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions;
using System;

namespace ObdaLor.SpectrumSpatialInterop
{
    /// <summary>
    /// This clas provide the same functionality as SpectrumService however
    /// primarily manages the notion of active user and any state that
    ///  may need to be stored for that user.
    /// </summary>
    public class SpectrumUser
    {
        // Singleton.
        // http://csharpindepth.com/articles/general/singleton.aspx
        // Singleton will be executed upon program start since it will be called in the constructor from the MainViewModel()
        // Don't want a null check each time this method is used
        private static SpectrumUser _instance;
        private static object syncRoot = new Object();

        private SpectrumUser()
        {
        }

        /// <summary>
        /// Same double-checked lazy singleton as RequestsService; holds the state of the current
        /// user across services.
        /// </summary>
        public static SpectrumUser Instance
        {
            get
            {
                if (_instance == null) {
                    lock (syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new SpectrumUser();
                        }
                    }
                }

                return _instance;
            }
        }

        public RoleInfo RoleInfo { get; set; }
        public bool IsAuthenticated { get; set; }
        public bool HasAccountEnabled
        {
            // Throws when RoleInfo is null, which is the case before GetAccountStatus runs or
            // after ClearCredentials.
            get { return RoleInfo.Enabled; }
        }
        public bool IsSpatialSubAdminRole //Or greater privileges if user has admin role, admins can always spatial-sub-admin work
        {
            get {
                // True only for a pure sub-admin; holding admin or spatial-admin as well gives
                // false, because those roles cover the sub-admin work.
                if (RoleInfo.Roles.Contains("spatial-sub-admin") && (!RoleInfo.Roles.Contains("admin") && !RoleInfo.Roles.Contains("spatial-admin")))
                {
                    return true; 
                }
                return false;
            }
        }

        public void ClearCredentials()
        {
            IsAuthenticated = false;
            RoleInfo = null;
        }
    }
}
