using System;
using System.Diagnostics;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    public partial class SimpleControllerRepository
    {
        #region Callbacks

        /// <summary>
        /// Asynchronous all data selection thread method callback MUST BE OVERRIDDEN
        /// </summary>
        [DebuggerNonUserCode]
        internal virtual void GetDataWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asynchronous select by Vout, IoutMax and input range thread method callback MUST BE OVERRIDDEN
        /// </summary>
        [DebuggerNonUserCode]
        internal virtual void GetDataByWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asynchronous select by GUID thread method callback MUST BE OVERRIDDEN
        /// </summary>
        [DebuggerNonUserCode]
        internal virtual void GetDataByIDWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asynchronous select by part number thread method callback MUST BE OVERRIDDEN
        /// </summary>
        [DebuggerNonUserCode]
        internal virtual void GetDataByNumberWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
