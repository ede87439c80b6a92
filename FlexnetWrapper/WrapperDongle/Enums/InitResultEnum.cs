using System.ComponentModel;

namespace Flexnet.WrapperDongle.Enums
{
    /// <summary>
    /// Results of the native init calls; positive 1 means the library was already initialized, and
    /// negative values are errors.
    /// </summary>
    public enum InitResultEnum
    {
        /// <summary>
        /// The init completed successfully or the the initializations per process is incremented
        /// </summary>
        [Description("The init completed successfully or the the initializations per process is incremented.")]
        Success = 0,
        /// <summary>
        /// The library (DLL) was already initialized successfully by the current process
        /// </summary>
        [Description("The library (DLL) was already initialized successfully by the current process.")]
        AlreadyInitialized = 1,
        /// <summary>
        /// A fatal error occurred during initialization 
        /// </summary>
        [Description("A fatal error occurred during initialization.")]
        FatalInitialized = -1,
        /// <summary>
        /// The shared memory failed to create/open and access it or The shared file failed to access it
        /// </summary>
        [Description("The shared memory failed to create/open and access it or The shared file failed to access it.")]
        SharedMemoryAccessError = -2,
        /// <summary>
        /// The error occurred during initialization when storing/restoring the states in the shared resources
        /// </summary>
        [Description("The error occurred during initialization when storing/restoring the states in the shared resources.")]
        SharedMemoryStateError = -3,
        /// <summary>
        /// Bad FlexInit Properties Handle
        /// </summary>
        [Description("Bad FlexInit Properties Handle.")]
        BadFlexInitPropertiesHandle = -4,
        /// <summary>
        /// malloc failed
        /// </summary>
        [Description("malloc failed.")]
        MallocFailed = -5,
        /// <summary>
        /// The init used with some API needs to be initialized with "lc_flexinit()" before any other API's can access them
        /// </summary>
        [Description("The init used with some API needs to be initialized with lc_flexinit() before any other API's can access them.")]
        NotInitialized = -99
    }
}
