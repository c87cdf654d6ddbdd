#region Using Directives

using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace MelviDor.ModelLibrary
{
    /// <summary>
    /// This object represents a model file in the local model library.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// A list of model simulator names.
        /// If you add a new value to this list, make sure to update the matching enumeration.
        /// </summary>
        static string[] SimulatorTypeNames = new string[] { "IBIS", "PSPICE", "TINA" };

        /// <summary>
        /// A list of model type names.
        /// If you add a new value to this list, make sure to update the matching enumeration.
        /// </summary>
        static string[] ModelTypeNames = new string[] { "TRANS", "AIO", "AVG" };

        /// <summary>
        /// An enumeration of the different simulator types available for models.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public enum SimulatorType
        {
            /// <summary>
            /// Declaration order must match SimulatorTypeNames, because conversion in both
            /// directions goes by position (IBIS = 0 maps to "IBIS").
            /// </summary>
            IBIS,
            PSPICE,
            TINA
        }

        /// <summary>
        /// An enumeration of the different types of models available for a simulator.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
        public enum ModelType
        {
            /// <summary>
            /// Declaration order must match ModelTypeNames, because conversion goes by position;
            /// for example, Average = 2 maps to "AVG".
            /// </summary>
            Transient,
            AllInOne,
            Average
        }

        #region Private Member Variables

        private SimulatorType _simulator;
        private ModelType _type;
        private string _part;
        private string _libraryFilePath;
        private string _subCircuitName;
        /// <summary>
        /// The pattern is static, so every Model shares it. Changing it later does not change
        /// LibraryFilePath values that are already cached.
        /// </summary>
        private static string _modelLibraryPath;  //Cache the value so we don't keep loading it.

        #endregion

        /// <summary>
        /// The name of the sub circuit in this model.
        /// </summary>
        public string SubCircuitName
        {
            get
            {
                //Lazy load the sub circuit name.
                if (String.IsNullOrEmpty(_subCircuitName))
                {
                    _subCircuitName = this.GetSubCircuitName();
                }
                return _subCircuitName;
            }
        }

        /// <summary>
        /// The path to the model library file.
        /// </summary>
        public string LibraryFilePath
        {
            get
            {
                //Lazy load the library file path.
                if (String.IsNullOrEmpty(_libraryFilePath))
                {
                    _libraryFilePath = GetLibraryFile(this.Part, this.Simulator, this.Type);
                }
                return _libraryFilePath;
            }
        }

        /// <summary>
        /// The part number of this model.
        /// </summary>
        public string Part
        {
            get { return _part; }
            set { _part = value; }
        }

        /// <summary>
        /// The model type.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public ModelType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// The simulator for which this model has been created.
        /// </summary>
        public SimulatorType Simulator
        {
            get { return _simulator; }
            set { _simulator = value; }
        }

        /// <summary>
        /// The model library path.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public static string ModelLibraryPath
        {
            get
            {
                if (String.IsNullOrEmpty(_modelLibraryPath))
                {
                    // Because this getter throws, every method that builds a path depends on the
                    // pattern being set first.
                    throw new Exceptions.ModelLibraryPathNotSetException(Properties.Resources.EXC_MODEL_LIBRARY_PATH_NOT_SET);
                }
                return _modelLibraryPath;
            }
            set { _modelLibraryPath = value; }
        }

        #region Private Member Functions

        /// <summary>
        /// Private constructor to prevent using the defaults.
        /// </summary>
        private Model() { }

        #endregion

        #region Public Member Functions

        /// <summary>
        /// Create a model object.
        /// </summary>
        /// <param name="part">The part number.</param>
        /// <param name="simulator">The model simulator.</param>
        /// <param name="type">The type of model (AIO, Average, Transient)</param>
        public Model(string part, SimulatorType simulator, ModelType type)
        {
            this.Init(part, simulator, type);
        }

        /// <summary>
        /// Default initialization.
        /// </summary>
        /// <param name="part">The part number.</param>
        /// <param name="simulator">The model simulator.</param>
        /// <param name="type">The type of model (AIO, Average, Transient)</param>
        private void Init(string part, SimulatorType simulator, ModelType type)
        {
            // The part is checked before the fields are set. A missing model is reported only
            // after they are assigned, and the constructor throws either way.
            if (String.IsNullOrEmpty(part))
            {
                throw new Exceptions.MissingDataException(Properties.Resources.EXC_MISSING_DATA);
            }

            this.Part = part;
            this.Simulator = simulator;
            this.Type = type;

            //Throw an exception if the model doesn't exist.
            if (!Model.Exists(part, simulator, type))
            {
                throw new Exceptions.ModelNotFoundException(String.Format(CultureInfo.CurrentUICulture, Properties.Resources.EXC_MODEL_NOT_FOUND, part, simulator, type));
            }
        }

        /// <summary>
        /// Return all model avilable for a given part number.
        /// </summary>
        /// <param name="part">The part number.</param>
        /// <returns>An array of models.</returns>
        public static Model[] GetModels(string part)
        {
            List<Model> Models = new List<Model>();
            // The list is created before the check, but it is thrown away if the part is empty.
            if (String.IsNullOrEmpty(part))
            {
                throw new Exceptions.MissingDataException(Properties.Resources.EXC_MISSING_DATA);
            }
            foreach (string simulatorName in SimulatorTypeNames)
            {
                foreach (string modelType in ModelTypeNames)
                {
                    // This uses the string overload with the names taken from the arrays, so each
                    // one is checked against the file system before a Model is built.
                    string path = GetLibraryFile(part, simulatorName, modelType);
                    if (File.Exists(path))
                    {
                        // The Model constructor checks that the file exists a second time. If the
                        // file disappears between the two checks, ModelNotFoundException is thrown
                        // and the whole list is lost.
                        Models.Add(new Model(part, ConvertSimulatorName(simulatorName), ConvertModelName(modelType)));
                    }
                }
            }
            // The array is ordered by simulator, then by model type, following the two name
            // arrays. If no files are found, it is empty rather than null.
            return Models.ToArray();
        }

        /// <summary>
        /// Check for the existance of a model.
        /// </summary>
        /// <param name="part">The part number.</param>
        /// <param name="simulator">The model simulator type.</param>
        /// <param name="modelType">The model type.</param>
        /// <returns>True if the model exists, false if not.</returns>
        public static bool Exists(string part, SimulatorType simulator, ModelType modelType)
        {
            if (String.IsNullOrEmpty(part))
            {
                throw new Exceptions.MissingDataException(Properties.Resources.EXC_MISSING_DATA);
            }
            string ModelPath = GetLibraryFile(part, simulator, modelType);
            return File.Exists(ModelPath);
        }

        /// <summary>
        /// Return a specific model based on the parameters passed in.
        /// </summary>
        /// <param name="part">The part number.</param>
        /// <param name="simulator">The model simulator type.</param>
        /// <param name="modelType">The model type.</param>
        /// <returns>The specified model, throws an exception otherwise.</returns>
        public static Model GetModel(string part, SimulatorType simulator, ModelType modelType)
        {
            if (String.IsNullOrEmpty(part))
            {
                throw new Exceptions.MissingDataException(Properties.Resources.EXC_MISSING_DATA);
            }
            string ModelPath = GetLibraryFile(part, simulator, modelType);
            if (File.Exists(ModelPath))
            {
                return new Model(part, simulator, modelType);
            }
            throw new Exceptions.ModelNotFoundException(String.Format(CultureInfo.CurrentUICulture, Properties.Resources.EXC_MODEL_NOT_FOUND, part, simulator, modelType));
        }

        /// <summary>
        /// Create the path to the model library file.
        /// </summary>
        /// <param name="part">The part number of the device.</param>
        /// <param name="simulatorName">The model simulator name (IBIS, PSPICE, TINA).</param>
        /// <param name="modelTypeName">The model type name (TRANS, AIO, AVG).</param>
        /// <returns>A string that is the path to the library file.</returns>
        private static string GetLibraryFile(string part, string simulatorName, string modelTypeName)
        {
            if (String.IsNullOrEmpty(part) || String.IsNullOrEmpty(simulatorName) || String.IsNullOrEmpty(modelTypeName))
            {
                throw new Exceptions.MissingDataException(Properties.Resources.EXC_MISSING_DATA);
            }
            StringBuilder sb = new StringBuilder();
            // The pattern comes from ModelLibraryPath, which throws if it was never set. Each
            // placeholder is replaced everywhere it appears, so a pattern can use one more than
            // once.
            sb.Insert(0, ModelLibraryPath);
            sb.Replace("$(PartNumber)", part);
            sb.Replace("$(Simulator)", simulatorName);
            sb.Replace("$(ModelType)", modelTypeName);
            // Trim removes only the whitespace around the whole pattern after substitution;
            // whitespace inside the path is kept.
            return sb.ToString().Trim();
        }

        /// <summary>
        /// The the model library file matching the specified parameters.
        /// </summary>
        /// <param name="part">The device part number.</param>
        /// <param name="simulator">The simulator type.</param>
        /// <param name="type">The model type (transient, AIO, AVG).</param>
        /// <returns>The path to the file.</returns>
        private static string GetLibraryFile(string part, SimulatorType simulator, ModelType type)
        {
            if (String.IsNullOrEmpty(part))
            {
                throw new Exceptions.MissingDataException(Properties.Resources.EXC_MISSING_DATA);
            }
            // The enum value is used as an index into SimulatorTypeNames, so the enum order must
            // match the array order; a value outside the array's range throws
            // IndexOutOfRangeException.
            string simulatorName = SimulatorTypeNames[(int)simulator];
            string modelTypeName = ModelTypeNames[(int)type];
            return GetLibraryFile(part, simulatorName, modelTypeName);
        }

        /// <summary>
        /// Convert a string to the simulator enum.
        /// </summary>
        /// <param name="simulator">The simulator name.</param>
        /// <returns>A simulator type.</returns>
        private static SimulatorType ConvertSimulatorName(string simulator)
        {
            if (String.IsNullOrEmpty(simulator))
            {
                throw new Exceptions.MissingDataException(Properties.Resources.EXC_MISSING_DATA);
            }
            int index = 0;
            foreach (string item in SimulatorTypeNames)
            {
                // The comparison ignores case, so "pspice" matches "PSPICE". The position found is
                // cast straight to the enum, which relies on the array and the enum having the
                // same order.
                if (String.Compare(item, simulator, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return (SimulatorType)index;
                }
                index++;
            }
            throw new Exceptions.UnableToConvertEnumNameException(String.Format(CultureInfo.CurrentUICulture, Properties.Resources.EXC_UNABLE_TO_CONVERT_ENUM_NAME, simulator));
        }

        /// <summary>
        /// Convert a string to the model enum.
        /// </summary>
        /// <param name="model">The model type.</param>
        /// <returns>A model type.</returns>
        private static ModelType ConvertModelName(string model)
        {
            if (String.IsNullOrEmpty(model))
            {
                throw new Exceptions.MissingDataException(Properties.Resources.EXC_MISSING_DATA);
            }
            int index = 0;
            foreach (string item in ModelTypeNames)
            {
                // The comparison ignores case, and the position is cast to ModelType, so
                // ModelTypeNames and the enum must stay in the same order.
                if (String.Compare(item, model, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return (ModelType)index;
                }
                index++;
            }
            throw new Exceptions.UnableToConvertEnumNameException(String.Format(CultureInfo.CurrentUICulture, Properties.Resources.EXC_UNABLE_TO_CONVERT_ENUM_NAME, model));
        }

        /// <summary>
        /// Return a TextReader for the library file.
        /// </summary>
        /// <returns>The text reader.</returns>
        public TextReader OpenFile()
        {
            // The caller owns the returned reader and must dispose it.
            return new StreamReader(this.LibraryFilePath);
        }

        /// <summary>
        /// Get the subckt name from the model file.
        /// </summary>
        /// <returns>The subckt name.</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private string GetSubCircuitName()
        {
            string path = this.LibraryFilePath;
            string retVal = string.Empty;
            // The file may have been removed since construction, so its existence is checked again
            // before it is opened.
            if (!File.Exists(path))
            {
                throw new Exceptions.ModelNotFoundException(String.Format(CultureInfo.CurrentUICulture, Properties.Resources.EXC_MODEL_NOT_FOUND, this.Part, this.Simulator, this.Type));
            }
            TextReader reader = this.OpenFile();
            string line = string.Empty;
            while ((line = reader.ReadLine()) != null)
            {
                // The check needs a space after ".SUBCKT". A line that is exactly ".SUBCKT", or
                // one that has a tab after it, is skipped.
                if (line.StartsWith(".SUBCKT ", StringComparison.OrdinalIgnoreCase))
                {
                    // Empty tokens from repeated spaces are dropped, so for ".SUBCKT  X",
                    // splits[1] is the name.
                    string[] splits = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (splits.Length > 1)
                    {
                        // Only the first matching .SUBCKT line is used.
                        retVal = splits[1].ToString();
                        break;
                    }
                }
            }
            // The exception is thrown before Close runs, so on this path the reader is never
            // closed here.
            if (string.IsNullOrEmpty(retVal))
            {
                throw new Exceptions.NoSubCircuitFoundInModelFileException(Properties.Resources.EXC_NO_SUBCIRCUIT_FOUND_MODEL_FILE);
            }
            reader.Close();
            return retVal;
        }

        #endregion
    }
}
