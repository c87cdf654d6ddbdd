using System;
using System.Diagnostics;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    public partial class ElementRepository
    {
        #region Callbacks

        /// <summary>
        /// Asynchronous select by part number thread method callback MUST BE OVERRIDDEN
        /// </summary>
        [DebuggerNonUserCode]
        protected virtual void GetDataByPartNumberWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asynchronous select by element type thread method callback MUST BE OVERRIDDEN
        /// </summary>
        [DebuggerNonUserCode]
        protected virtual void GetDataByElementTypeWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asynchronous all data selection thread method callback MUST BE OVERRIDDEN
        /// </summary>
        [DebuggerNonUserCode]
        protected virtual void GetDataAllWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Asynchronous select by GUID thread method callback MUST BE OVERRIDDEN
        /// </summary>
        [DebuggerNonUserCode]
        protected virtual void GetDataWithThreadPoolCallBack(object library)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
