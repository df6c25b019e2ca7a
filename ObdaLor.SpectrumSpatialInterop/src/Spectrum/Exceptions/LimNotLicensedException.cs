using ObdaLor.Common.Exceptions;
using System;
using ObdaLor.Common.Properties;

namespace ObdaLor.SpectrumSpatialInterop.Spectrum.Exceptions
{
    /// <summary>
    /// This is an exception that signifies that the NET_SERVER_NAMED_RESOURCE
    /// feature came back unlicensed.  Currently the only way this can be located
    /// is through a server exception error similar to:
    /// 
    /// "Internal server error: org.apache.cxf.interceptor.Fault: Could not execute method:
    /// In com.pb.spatial.service.namedresource.NamedResourceServiceImpl.'listDataSources' there was a problem 
    /// requesting permission to use the feature 'NET_SERVER_NAMED_RESOURCE': 
    /// com.g1.dcg.license.LicenseException: REASON_FACILITY_IS_NOT_AUTHORIZED: User (admin) is not authorized to participate in this session"
    /// </summary>
    public class LimNotLicensedException : NamedResourceCreatorException
    {
        #region Constructors
        /// <summary>
        /// Built with no details, so a licensing failure carries only the resource message and not
        /// the response.
        /// </summary>
        public LimNotLicensedException() : base(Resources.LimNotLicensed) // Resource error message
        { }
        public LimNotLicensedException(Exception innerException) : base(Resources.LimNotLicensed, innerException)
        { }
        #endregion Constructors
    }
}
