using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// List for EFDC input and output modules. This form will load, update, and save all input and output modules. 
    /// It will also configure certain module to connect together and provide the data for simulation and viewing.   
    /// </summary>
    public partial class InputMaster : IDisposable
    {
        /// <summary>
        /// Implement the IDisposable interface
        /// </summary>
        public void Dispose()
        {
        }
        /// <summary>
        /// Cretor to initalize all input and output EFDC modules.
        /// </summary> 
        public InputMaster()
        {
        }
    }// end of class InputMaster
}// end of namespace
