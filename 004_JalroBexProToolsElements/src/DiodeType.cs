namespace JalroBex.ProTools.Elements
{
	#region DiodeType

	/// <summary>
	/// Types of diodes that can be in the scheme.
    /// Контайнер для возможных типов диодов.
    /// Узнать можно из БД - таблица DiodeType.
	/// </summary>
	public class DiodeType
	{
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private string _TypeName;
        /// <summary>
        /// Имя типа.
        /// </summary>
        public string TypeName
        {
            get { return _TypeName; }
            set { _TypeName = value; }
        }

        /// <summary>
        /// A byte ID, limited to 0–255. It defaults to 0 when not set.
        /// </summary>
        private byte _ID;

        /// <summary>
        /// ID типа диода.
        /// </summary>
        public byte ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

    }

    #endregion
}
