/*
 * Copies the cells of a DataRowView into the properties of part objects: the common Element fields
 * and the extra fields of the Capacitor, Diode, Inductor and MosFET kinds. Each method walks the
 * column-name array published by its target class, switches on each name, converts or unboxes the
 * cell and assigns it. A name with no matching case throws, so each array and its switch must be
 * kept in step. Each kind-specific builder first runs BuildElementFromDataRowView on the same
 * object, so the base fields are set before the derived ones.
 */
using System;
using System.Data;
using JalroBex.ProTools.PartsLibrary;
using JalroBex.ProTools.Elements;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Holds no state, so one instance can serve any number of rows and objects.
    /// </summary>
    class ElementBuilder
    {
        /// <summary>
        /// Fills every column named in Element.ElementColumns from drv into element. drv must
        /// expose each listed column, or the lookup by name throws. Columns are processed in array
        /// order, so an exception partway leaves element partly filled with the earlier columns
        /// already assigned.
        /// </summary>
        internal void BuildElementFromDataRowView(DataRowView drv, Element element)
        {
            for (int i = 0; i < Element.ElementColumns.Length; i++)
            {
                String ColumnName = Element.ElementColumns[i];

                switch (ColumnName)
                {
                    case "GUID":
                        // An unboxing cast needs the cell's runtime type to match exactly. A
                        // DBNull or a value stored as another type throws InvalidCastException, so
                        // unguarded columns such as this one must never be null.
                        element.GUID = (Guid)drv[ColumnName];
                        break;

                    case "ElementPartNumber":
                        // For the optional columns in this method, a DBNull cell skips the
                        // assignment. The property then keeps whatever value the passed-in element
                        // already held.
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            element.ElementPartNumber = (String)drv[ColumnName];
                        }
                        break;

                    case "ManufacturerID":
                        element.ManufacturerID = (int)drv[ColumnName];
                        break;

                    case "ManufacturerName":
                        element.ManufacturerName = (String)drv[ColumnName];
                        break;

                    case "ElementSimpleDescription":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            element.ElementSimpleDescription = (String)drv[ColumnName];
                        }
                        break;

                    case "ElementValue":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            element.ElementValue = (decimal)drv[ColumnName];
                        }
                        break;

                    case "TypeID":
                        // (byte) unboxing requires the column to be stored as Byte. For example,
                        // an Int32 cell holding 3 throws instead of converting.
                        element.TypeID = (byte)drv[ColumnName];
                        break;

                    case "TypeName":
                        element.TypeName = (string)drv[ColumnName];
                        break;

                    case "PackageID":
                        element.PackageID = (int)drv[ColumnName];
                        break;

                    case "PackageName":
                        element.PackageName = (string)drv[ColumnName];
                        break;

                    case "PackageArea":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            element.PackageArea = (decimal)drv[ColumnName];
                        }
                        break;

                    case "PackageHeight":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            element.PackageHeight = (decimal)drv[ColumnName];
                        }
                        break;

                    case "PackageLength":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            element.PackageLength = (decimal)drv[ColumnName];
                        }
                        break;

                    case "PackageWidth":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            element.PackageWidth = (decimal)drv[ColumnName];
                        }
                        break;


                    case "PinCount":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            element.PinCount = (byte)drv[ColumnName];
                        }
                        break;


                    case "TypicalWorstCaseLoss":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            element.TypicalWorstCaseLoss = (decimal)drv[ColumnName];
                        }
                        break;

                    case "MountTypeID":
                        element.MountTypeID = (byte)drv[ColumnName];
                        break;

                    case "MountTypeName":
                        element.MountTypeName = (string)drv[ColumnName];
                        break;

                    case "RegionID":
                        // Convert.ToByte accepts any convertible numeric storage type, unlike the
                        // unboxing casts around it. For example, an Int32 cell holding 5 becomes
                        // 5, a value above 255 throws OverflowException, and DBNull throws
                        // InvalidCastException.
                        element.RegionID = Convert.ToByte(drv[ColumnName]);
                        break;

                    case "RegionName":
                        element.RegionName = (string)drv[ColumnName];
                        break;

                    case "ElementNotRecommendForNewDesign":
                        element.ElementNotRecommendForNewDesign = (bool)drv[ColumnName];
                        break;

                    case "ElementPackageTemperatureAmbMin":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            // The cell must be stored as Int16 for this cast. A wider integer type
                            // stored in the column throws even when the value would fit.
                            element.ElementPackageTemperatureAmbMin = (Int16)drv[ColumnName];
                        }
                        break;

                    case "ElementPackageTemperatureAmbMax":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            element.ElementPackageTemperatureAmbMax = (Int16)drv[ColumnName];
                        }
                        break;

                    case "NewElementGuid":
                        if(drv[ColumnName] != DBNull.Value)
                        {
                            element.NewElementGuid = (Guid)drv[ColumnName];
                        }
                        break;

                    case "Cost1K":
                        if(drv[ColumnName] != DBNull.Value)
                        {
                            element.Cost1K = (decimal)drv[ColumnName];
                        }
                        break;

                    case "Cost1M":
                        if(drv[ColumnName] != DBNull.Value)
                        {
                            element.Cost1M = (decimal)drv[ColumnName];
                        }
                        break;

                    default:
                        // Reached when ElementColumns lists a name with no case above. The builder
                        // fails loudly here instead of silently ignoring that column.
                        throw new System.Exception("Column Name" + ColumnName + " not defined in the element builder");
                }

            }

        }

        /// <summary>
        /// Fills a Capacitor in two passes over the same object: first the Element columns, then
        /// Capacitor.CapacitorColumns. The cast to Element only selects the base method's parameter
        /// type. drv must therefore carry both column sets.
        /// </summary>
        internal void BuildCapacitorFromDataRowView(DataRowView drv, Capacitor cap)
        {
            BuildElementFromDataRowView(drv, (Element)cap);

            for (int i = 0; i < Capacitor.CapacitorColumns.Length; i++)
            {
                String ColumnName = Capacitor.CapacitorColumns[i];

                switch (ColumnName)
                {
                    case "SubTypeID":

                        // SubTypeID goes through Convert.ToByte, so any numeric storage type up to
                        // 255 works. DBNull throws.
                        cap.SubTypeID = Convert.ToByte(drv[ColumnName]);

                        break;

                    case "SubTypeName":

                        cap.SubTypeName = (string)drv[ColumnName];

                        break;

                    case "CapacitorVoltageRating":

                        cap.CapacitorVoltageRating = (decimal)drv[ColumnName];

                        break;

                    case "CapacitorIsStandard":

                        cap.CapacitorIsStandard = (bool)drv[ColumnName];

                        break;

                    case "CapacitorESL":

                        // Unlike the base builder, the optional capacitor columns assign null
                        // explicitly on DBNull. An object refilled from a new row therefore never
                        // keeps a value from an earlier row.
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            cap.CapacitorESL = (decimal)drv[ColumnName];
                        }
                        else
                        {
                            cap.CapacitorESL = null;
                        }

                        break;

                    case "CapacitorACCurrentRating":

                        // The AC current rating, voltage rating, max ESR and tolerance columns are
                        // unguarded, so a DBNull in any of them throws InvalidCastException.
                        cap.CapacitorACCurrentRating = (decimal)drv[ColumnName];

                        break;


                    case "CapacitorMinESR":

                        if (drv[ColumnName] != DBNull.Value)
                        {
                            cap.CapacitorMinESR = (decimal)drv[ColumnName];
                        }
                        else
                        {
                            cap.CapacitorMinESR = null;
                        }

                        break;

                    case "CapacitorMaxESR":

                        cap.CapacitorMaxESR = (decimal)drv[ColumnName];

                        break;

                    case "CapacitorTolerance":

                        // Tolerance is unboxed as byte, so the column must be stored as Byte.
                        cap.CapacitorTolerance = (byte)drv[ColumnName];

                        break;

                    case "CapacitorTanP":

                        if (drv[ColumnName] != DBNull.Value)
                        {
                            cap.CapacitorTanP = (decimal)drv[ColumnName];
                        }
                        else
                        {
                            cap.CapacitorTanP = null;
                        }

                        break;

                    default:
                        // Thrown when CapacitorColumns contains a name that this switch does not
                        // handle.
                        throw new System.Exception("Column Name" + ColumnName + " not defined in the capacitor builder");

                }
            }
        }

        /// <summary>
        /// Fills the Element columns and then Diode.DiodeColumns into the same diode object. The
        /// type, channel, forward, leakage and breakdown columns are read without a DBNull check
        /// and must be non-null.
        /// </summary>
        internal void BuildDiodeFromDataRowView(DataRowView drv, Diode diode)
        {
            BuildElementFromDataRowView(drv, (Element)diode);

            for (int i = 0; i < Diode.DiodeColumns.Length; i++)
            {
                String ColumnName = Diode.DiodeColumns[i];

                switch (ColumnName)
                {

                    case "DiodeTypeID":
                        // DiodeTypeID and DiodeNumChannels must be stored as Byte for these
                        // unboxing casts to succeed.
                        diode.DiodeTypeID = (byte)drv[ColumnName];
                        break;

                    case "DiodeTypeName":
                        diode.DiodeTypeName = (string)drv[ColumnName];
                        break;

                    case "DiodeNumChannels":
                        diode.DiodeNumChannels = (byte)drv[ColumnName];
                        break;

                    case "DiodeVoltageForward0":
                        diode.DiodeVoltageForward0 = (decimal)drv[ColumnName];
                        break;

                    case "DiodeVoltageForward":
                        diode.DiodeVoltageForward = (decimal)drv[ColumnName];
                        break;

                    case "DiodeCurrentForward":
                        diode.DiodeCurrentForward = (decimal)drv[ColumnName];
                        break;

                    case "DiodeLeakageCurrent":
                        diode.DiodeLeakageCurrent = (decimal)drv[ColumnName];
                        break;

                    case "DiodeBreakdownVoltage":
                        diode.DiodeBreakdownVoltage = (decimal)drv[ColumnName];
                        break;

                    case "DiodeTimeSwitching":
                        // For the optional diode columns, DBNull writes null, so the nullable
                        // property reflects the current row rather than an earlier one.
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            diode.DiodeTimeSwitching = (decimal)drv[ColumnName];
                        }
                        else
                        {
                            diode.DiodeTimeSwitching = null;
                        }
                        break;

                    case "DiodeReverseRecoveryCharge":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            diode.DiodeReverseRecoveryCharge = (decimal)drv[ColumnName];
                        }
                        else
                        {
                            diode.DiodeReverseRecoveryCharge = null;
                        }
                        break;

                    case "DiodeRJunctionAmbient":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            diode.DiodeRJunctionAmbient = (decimal)drv[ColumnName];
                        }
                        else
                        {
                            diode.DiodeRJunctionAmbient = null;
                        }
                        break;

                    case "DiodeRJunctionCase":
                        // On DBNull this column has no else branch. The property keeps the value
                        // it already held instead of being set to null.
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            diode.DiodeRJunctionCase = (decimal)drv[ColumnName];
                        }
                        break;

                    case "DiodePowerDissipationMax":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            diode.DiodePowerDissipationMax = (decimal)drv[ColumnName];
                        }
                        else
                        {
                            diode.DiodePowerDissipationMax = null;
                        }
                        break;

                    case "DiodeJunctionCapacitance":
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            diode.DiodeJunctionCapacitance = (decimal)drv[ColumnName];
                        }
                        else
                        {
                            diode.DiodeJunctionCapacitance = null;
                        }
                        break;

                    default:
                        // Thrown when DiodeColumns contains a name that this switch does not
                        // handle.
                        throw new System.Exception("Column Name" + ColumnName + " not defined in the diode builder");
                }
            }
        }

        /// <summary>
        /// Fills the Element columns and then Inductor.InductorColumns. Only the saturation current
        /// rating is optional; DCR and RMS rating throw on DBNull.
        /// </summary>
        internal void BuildInductorFromDataRowView(DataRowView drv, Inductor inductor)
        {
            BuildElementFromDataRowView(drv, (Element)inductor);

            for (int i = 0; i < Inductor.InductorColumns.Length; i++)
            {
                String ColumnName = Inductor.InductorColumns[i];

                switch (ColumnName)
                {
                    case "InductorDCR":
                        inductor.InductorDCR = (decimal)drv[ColumnName];
                        break;

                    case "InductorSATCurrentRating":
                        // A DBNull saturation rating is stored as null, so callers must handle an
                        // inductor with no saturation rating.
                        if (drv[ColumnName] != DBNull.Value)
                        {
                            inductor.InductorSATCurrentRating = (decimal)drv[ColumnName];
                        }
                        else 
                        {
                            inductor.InductorSATCurrentRating = null;
                        }
                        break;

                    case "InductorRMSCurrentRating":
                        inductor.InductorRMSCurrentRating = (decimal)drv[ColumnName];
                        break;

                    default:
                        // Thrown when InductorColumns contains a name that this switch does not
                        // handle.
                        throw new System.Exception("Column Name" + ColumnName + " not defined in the inductor builder");

                }

            }
        }

        /// <summary>
        /// Fills the Element columns and then MosFET.MosFETColumns. None of the MosFET-specific
        /// columns are checked for DBNull, so every one of them must hold a value of the exact
        /// stored type, or the build throws partway.
        /// </summary>
        internal void BuildMosfetFromDataRowView(DataRowView drv, MosFET mosfet)
        {
            BuildElementFromDataRowView(drv, (Element)mosfet);

            for (int i = 0; i < MosFET.MosFETColumns.Length; i++)
            {
                String ColumnName = MosFET.MosFETColumns[i];

                switch (ColumnName)
                {
                    case "MosFETIsNType":
                        // The cell must be stored as Boolean; an integer 0 or 1 fails the unboxing
                        // cast.
                        mosfet.MosFETIsNType = (bool)drv[ColumnName];
                        break;

                    case "MosFETNumChannels":
                        mosfet.MosFETNumChannels = (byte)drv[ColumnName];
                        break;

                    case "MosFETBreakDownVoltage":
                        // Breakdown voltage, fall time and dead time are unboxed as int, so those
                        // columns must be stored as Int32. The other numeric columns must be
                        // stored as Decimal.
                        mosfet.MosFETBreakDownVoltage = (int)drv[ColumnName];
                        break;

                    case "MosFETForwardCurrentRating":
                        mosfet.MosFETForwardCurrentRating = (decimal)drv[ColumnName];
                        break;

                    case "MosFETRDSon2_5":
                        mosfet.MosFETRDSon2_5 = (decimal)drv[ColumnName];
                        break;

                    case "MosFETRDson4_5":
                        mosfet.MosFETRDson4_5 = (decimal)drv[ColumnName];
                        break;

                    case "MosFETRDson10":
                        mosfet.MosFETRDson10 = (decimal)drv[ColumnName];
                        break;

                    case "MosFETRJunctionAmbient":
                        mosfet.MosFETRJunctionAmbient = (decimal)drv[ColumnName];
                        break;

                    case "MosFETRJunctionCase":
                        mosfet.MosFETRJunctionCase = (decimal)drv[ColumnName];
                        break;

                    case "MosFETPowerDissipationMax":
                        mosfet.MosFETPowerDissipationMax = (decimal)drv[ColumnName];
                        break;

                    case "MosFETGateCharge":
                        mosfet.MosFETGateCharge = (decimal)drv[ColumnName];
                        break;

                    case "MosFETGateDrainCharge":
                        mosfet.MosFETGateDrainCharge = (decimal)drv[ColumnName];
                        break;

                    case "MosFETGateSourceCharge":
                        mosfet.MosFETGateSourceCharge = (decimal)drv[ColumnName];
                        break;

                    case "MosFETSwitchCharge":
                        mosfet.MosFETSwitchCharge = (decimal)drv[ColumnName];
                        break;

                    case "MosFETThresholdVoltage":
                        mosfet.MosFETThresholdVoltage = (decimal)drv[ColumnName];
                        break;

                    case "MosFETGateResistance":
                        mosfet.MosFETGateResistance = (decimal)drv[ColumnName];
                        break;

                    case "MosFETCapacitanceOutput":
                        mosfet.MosFETCapacitanceOutput = (decimal)drv[ColumnName];
                        break;

                    case "MosFETReverseRecoveryCharge":
                        mosfet.MosFETReverseRecoveryCharge = (decimal)drv[ColumnName];
                        break;

                    case "MosFETForwardTransconductance":
                        mosfet.MosFETForwardTransconductance = (decimal)drv[ColumnName];
                        break;

                    case "MosFETFallTime":
                        mosfet.MosFETFallTime = (int)drv[ColumnName];
                        break;

                    case "MosFETDeadTime":
                        mosfet.MosFETDeadTime = (int)drv[ColumnName];
                        break;

                    case "MosFET125to25Ratio":
                        mosfet.MosFET125to25Ratio = (decimal)drv[ColumnName];
                        break;

                    default:
                        // Thrown for any name in MosFETColumns that has no case above.
                        throw new System.Exception("Column Name" + ColumnName + " not defined in the inductor builder");

                }

            }

        }

    }

}
