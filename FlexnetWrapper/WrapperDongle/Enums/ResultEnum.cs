using System.ComponentModel;

namespace Flexnet.WrapperDongle.Enums
{
    /// <summary>
    /// Return codes of the native job and checkout calls, plus wrapper-defined codes -100 to -104
    /// for argument and handle checks. Members are listed out of numeric order.
    /// GetDescriptionForEnum reads the Description text.
    /// </summary>
    public enum ResultEnum
    {
        /// <summary>
        /// The action was completed successfully
        /// </summary>
        [Description("The action was completed successfully.")]
        Success = 0,
        /// <summary>
        /// A failure occurred
        /// </summary>
        [Description("A failure occurred.")]
        Failed = 1,
        /// <summary>
        /// License already exists
        /// </summary>
        [Description("License already exists.")]
        DuplicateLicence = 8,
        /// <summary>
        /// The License RE is unaware of this feature request 
        /// </summary>
        [Description("The License RE is unaware of this feature request.")]
        InvalidFeaturePtr = 3,
        /// <summary>
        /// All seats are being used for the feature targeted
        /// </summary>
        [Description("All seats for this customer are being used.")]
        NoLicenceAvailable = 22,
        /// <summary>
        /// This feature has expired
        /// </summary>
        [Description("This feature has expired.")]
        FeatureExpired = 37,
        /// <summary>
        /// This feature has not been purchased
        /// </summary>
        [Description("This feature has not been purchased.")]
        FeatureNotPurchased = 29,
        /// <summary>
        /// Feature is not activated
        /// </summary>
        [Description("Feature is not activated.")]
        FeatureNotActivated = 48,
        /// <summary>
        /// Time zone is selfset into the future
        /// </summary>
        [Description("Time zone is selfset into the future.")]
        TimeZoneSelfSetIntoFuture = 110,
        /// <summary>
        /// no license borrowing for this feature
        /// </summary>
        [Description("no license borrowing for this feature.")]
        NoBorrow = 1001,
        /// <summary>
        /// Alread borrowed new license, cannot borrow another one before old one is expired or returned
        /// </summary>
        [Description("Alread borrowed new license, cannot borrow another one before old one is expired or returned.")]
        AlreadyBorrowed = 1003,
        /// <summary>
        /// Borrowing failed, feature is not a borrowed feature
        /// </summary>
        [Description("Borrowing failed, feature is not a borrowed feature.")]
        NotBorrow = 1004,
        /// <summary>
        /// job handle is not correct
        /// </summary>
        [Description("Job handle is not correct.")]
        BadJobHandle = -10,
        /// <summary>
        /// vendor init string is null or not correct
        /// </summary>
        [Description("Vendor init string is null or not correct.")]
        BadVendorString = -11,
        /// <summary>
        /// Bad feature handle
        /// </summary>
        [Description("Bad feature handle.")]
        BadFeaturehandle = -12,
        /// <summary>
        /// Mallocing memory failed In case of "lc_free_job"
        /// </summary>
        [Description("Mallocing memory failed.")]
        MallocFailed = -13,
        /// <summary>
        /// Closing socket connection
        /// </summary>
        [Description("Closing socket connection.")]
        CloseSocketConnection = -20,
        /// <summary>
        /// bad certificate in transaction file
        /// </summary>
        [Description("Bad certificate in transaction file.")]
        BadCertificate = -21,
        /// <summary>
        /// ethernet address (HOSTID) does not match
        /// </summary>
        [Description("Ethernet address (HOSTID) does not match.")]
        HostIdNotMatch = -22,
        /// <summary>
        /// product key (license borrowing key) does not match
        /// </summary>
        [Description("Product key (license borrowing key) does not match.")]
        KeyNotMatch = -23,
        /// <summary>
        /// wrong time zone set-- float TSRE is over 24 hours away from real time
        /// </summary>
        [Description("Wrong time zone set-- float TSRE is over 24 hours away from real time.")]
        WrongTime = -25,
        /// <summary>
        /// The address input is invalid, related to servers
        /// </summary>
        [Description("The address input is invalid, related to servers.")]
        WrongServerAddress = -80,
        /// <summary>
        /// This is a general error when a "server/daemon/ network component error occurred.
        /// Additional error checking is required when this value is returned.
        /// </summary>
        [Description("This is a general error when a server/daemon/ network component error occurred.")]
        CommunicationError = -81,
        /// <summary>
        /// No License were found
        /// </summary>
        [Description("No License were found.")]
        NotFoundLicenceFile = -82,
        /// <summary>
        /// Server license/trusted storage busy
        /// </summary>
        [Description("Server license/trusted storage busy.")]
        ServerBusy = -85,
        /// <summary>
        /// The feature name is missing
        /// </summary>
        [Description("The feature name is null or empty.")]
        FeaturePointerNull = -100,
        /// <summary>
        /// The version is missing
        /// </summary>
        [Description("The version is null or empty.")]
        VersionPointerNull = -101,
        /// <summary>
        /// The license file is missing
        /// </summary>
        [Description("The license file is null or empty.")]
        LicenseFilePointerNull = -102,
        /// <summary>
        /// The license path is missing
        /// </summary>
        [Description("The license path is null or empty.")]
        LicencePathPointerNull = -103,
        /// <summary>
        /// No job has been created
        /// </summary>
        [Description("The job handle is null.")]
        JobHandleNull = -104
    }
}
