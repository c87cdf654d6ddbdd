    /*
     * Moves component data between a design channel's sockets and what-if test cases, turns a
     * table of compensation parts into pole and zero frequencies, sets up default sockets and
     * schematic label positions, and reloads a saved design. SetWhatIfComponent and
     * RetrieveWhatIfComponent are inverses: the first scales test-case figures down (Value by
     * 10^-6, Resistance by 10^-3) into the socket's component or calculated results, the second
     * reads them back scaled up and rounded. All methods work on the shared Channels collection,
     * with _DesignSpecToUse, _designOutput, _Controller and DesignID supplying the design context.
     * The protected virtual members give default behaviour that derived designs can override.
     */
    using System;
    using System.Data;
    using System.Xml;
    using SwitcherPro.BusinessLayer.Enumerations;
    using SwitcherPro.BusinessLayer.GainPhaseCalculators;

    namespace SwitcherPro.BusinessLayer.Design
    {
        public partial class Design
        {
            #region Common Design Methods

            /// <summary>
            /// Writes one test-case entry into the socket for Role on channel ChannelNum. Returns
            /// false when Key is absent or when the socket holds a component type or MOSFET role it
            /// cannot handle, and true once values are written or the entry is marked empty.
            /// </summary>
            protected bool SetWhatIfComponent(int ChannelNum, DesignEngine.WhatIfTestCase TestCase, string Key, ElementRoles Role)
            {
                // A missing key changes nothing in either the test case or the design.
                if (TestCase.Components.ContainsKey(Key) == false)
                    return false;

                double CalcValue;
                DesignEngine.WhatIfComponent Component = (DesignEngine.WhatIfComponent)TestCase.Components[Key];
                // A null socket means the channel has no socket for this role.
                Socket socket = Channels.getSocket(ChannelNum, Role);
                if (socket == null)
                {
                    // The new socket holds a Capacitor, so it falls into the capacitor branch
                    // below and receives the test-case values like any existing output capacitor.
                    if (Key == "OutputCap1" || Key == "OutputCap2" || Key == "OutputCap3")
                    {
                        // the default Controller XML has no existing Output Capacitor sockets 2 and 3. we have to manually put them there.
                        Capacitor capacitor = new Capacitor(SwitcherPro.BusinessLayer.Enumerations.ElementTypes.VirtualCapacitor);
                        socket = new Socket();
                        socket.Component = capacitor;
                        Channels.setSocket(ChannelNum, Role, socket);
                    }
                    else
                    {
                        ((DesignEngine.WhatIfComponent)TestCase.Components[Key]).SetToEmptyComponent();
                        // Only the test-case entry is cleared; the design's sockets stay as they
                        // were.
                        return true; // no model exists on this socket. it has been identified as an open socket previously
                    }
                }

                // Branches are chosen by the runtime type of the socket's component, not by Key or
                // Role.
                if (socket.Component is Capacitor)
                {
                    Capacitor queryElement;
                    // The existing capacitor is replaced by a freshly selected virtual capacitor;
                    // the query arguments only seed that selection, because Value, both ESR limits
                    // and Quantity are overwritten right after.
                    DesignEngine._SelectVirtualCapacitor(1.0d * Math.Pow(10, -6), 16, ToleranceSpecifications.TenPercent, out queryElement, false);
                    socket.Component = queryElement;
                    // Example: a test-case Value of 47 becomes 4.7e-5 on the capacitor.
                    CalcValue = Component.Value * Math.Pow(10, -6);
                    ((Capacitor)socket.Component).Value = CalcValue;
                    // MaxESR and MinESR are set to the same figure, so a Resistance of 10 gives
                    // 0.01 for both limits.
                    CalcValue = Component.Resistance * Math.Pow(10, -3);
                    ((Capacitor)socket.Component).MaxESR = CalcValue;
                    ((Capacitor)socket.Component).MinESR = CalcValue;
                    ((Capacitor)socket.Component).Quantity = Component.Qty;
                }
                else if (socket.Component is Inductor)
                {
                    // Quantity is not written for inductors; RetrieveWhatIfComponent marks the
                    // inductor quantity read-only to match.
                    CalcValue = Component.Value * Math.Pow(10, -6);
                    ((Inductor)socket.Component).Value = CalcValue;
                    // Example: a Resistance of 45 becomes a DCR of 0.045.
                    CalcValue = Component.Resistance * Math.Pow(10, -3);
                    ((Inductor)socket.Component).DCR = CalcValue;
                }
                else if (socket.Component is Diode)
                {
                    CalcValue = Component.Value;
                    // The diode value is stored unscaled in the socket's calculated results rather
                    // than on the component, and RetrieveWhatIfComponent reads it back from the
                    // same place rounded to three decimals.
                    socket.ActualCalulatedWithVinMax.Voltage = Component.Value;
                    ((Diode)socket.Component).Quantity = Component.Qty;
                }
                else if (socket.Component is MosFET)
                {
                    // For MOSFETs the resistance goes into the socket's calculated results, not
                    // onto the component itself; any role other than high side or low side returns
                    // false with nothing written.
                    if (Role == ElementRoles.MosFETHighSide)
                    {
                        // Example: a Resistance of 8 gives 0.008 in
                        // ActualCalulatedWithVinMax.Resistance.
                        CalcValue = Component.Resistance * Math.Pow(10, -3);
                        socket.ActualCalulatedWithVinMax.Resistance = CalcValue;
                        socket.Component.Quantity = Component.Qty;
                    }
                    else if (Role == ElementRoles.MosFETLowSide)
                    {
                        CalcValue = Component.Resistance * Math.Pow(10, -3);
                        socket.ActualCalulatedWithVinMax.Resistance = CalcValue;
                        socket.Component.Quantity = Component.Qty;
                    }
                    else
                        return false;
                }
                else
                    return false;

                return true;
            }

            /// <summary>
            /// Fills the test-case entry for Key from the design, choosing what to read by the
            /// element type recorded for the role's part position. Returns false only when Key is
            /// absent; unhandled element types leave the entry unchanged and still return true.
            /// </summary>
            protected bool RetrieveWhatIfComponent(int ChannelNum, DesignEngine.WhatIfTestCase TestCase, string Key, ElementRoles Role)
            {
                if (TestCase.Components.ContainsKey(Key) == false)
                    return false;

                Socket socket = Channels.getSocket(ChannelNum, Role);
                // With no socket for the role the entry is marked empty and reported as handled,
                // as SetWhatIfComponent does for roles other than the output capacitors.
                if (socket == null)
                {
                    ((DesignEngine.WhatIfComponent)TestCase.Components[Key]).SetToEmptyComponent();
                    return true;
                }

                // Invalid is kept when the role has no part position and is not a MOSFET role, so
                // the switch below matches no case.
                ElementTypes elementType = ElementTypes.Invalid;
                int position = GetPartPositionByRole(ChannelNum, Role);
                // A position of -1 means the role has no schematic part position, so there is no
                // stored type to read.
                if (position != -1)
                {
                    elementType = Element.GetElementTypeFromDesignPosition(DesignID.Value, position);
                }
                else if (Role == ElementRoles.MosFETHighSide || Role == ElementRoles.MosFETLowSide)
                {
                    // A MOSFET role without a part position is treated as an internal MOSFET,
                    // which shares the MOSFET case below.
                    elementType = ElementTypes.InternalMosFET;
                }

                DesignEngine.WhatIfComponent Component = (DesignEngine.WhatIfComponent)TestCase.Components[Key];
                switch (elementType)
                {
                    case SwitcherPro.BusinessLayer.Enumerations.ElementTypes.EmptyCapacitor:
                        {
                            Component.SetToEmptyComponent();
                            break;
                        }
                    case SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapCeramic:
                        {
                            // Ceramic data comes from the stored design position, not from
                            // socket.Component.
                            Element queryElement = new Capacitor();
                            queryElement.PopulateFromDesignPosition(DesignID.Value, position);
                            // The ceramic value is derated at the socket's target VoltageMax
                            // before scaling, so it can read lower than the nominal value; a
                            // derated 4.7e-5 shows as 47.
                            Component.Value = ((Capacitor)queryElement).ValueDerated(socket.Target.VoltageMax) * Math.Pow(10, 6);
                            // ESR is shown rounded to one decimal: 0.01234 becomes 12.3.
                            Component.Resistance = System.Math.Round(((Capacitor)queryElement).MaxESR * System.Math.Pow(10, 3), 1);
                            Component.Qty = ((Capacitor)queryElement).Quantity;
                            break;
                        }
                    case SwitcherPro.BusinessLayer.Enumerations.ElementTypes.VirtualCapacitor:
                    case SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapAluminum:
                    case SwitcherPro.BusinessLayer.Enumerations.ElementTypes.CapPolymerAluminum:
                        {
                            Element queryElement = new Capacitor();
                            queryElement.PopulateFromDesignPosition(DesignID.Value, position);
                            // These capacitor types report their nominal value, with no voltage
                            // derating.
                            Component.Value = ((Capacitor)queryElement).Value * Math.Pow(10, 6);
                            Component.Resistance = System.Math.Round(((Capacitor)queryElement).MaxESR * System.Math.Pow(10, 3), 1);
                            Component.Qty = ((Capacitor)queryElement).Quantity;
                            break;
                        }
                    case SwitcherPro.BusinessLayer.Enumerations.ElementTypes.Inductor:
                        {
                            // Unlike the capacitor cases, the inductor is read straight from the
                            // socket's component.
                            Element queryElement = socket.Component;
                            double dblValue = ((Inductor)queryElement).Value;
                            Component.Value = dblValue * 1e6;
                            dblValue = ((Inductor)queryElement).DCR;
                            dblValue = dblValue * 1000;
                            // Resistance is rounded to a whole number here (0.0456 gives 46),
                            // where the other cases keep one decimal.
                            Component.Resistance = System.Math.Round(dblValue);
                            Component.QtyReadOnly = true;
                            break;
                        }
                    // Both MOSFET roles read the socket's calculated resistance in the same way;
                    // Value is zeroed because only resistance and quantity are editable.
                    case SwitcherPro.BusinessLayer.Enumerations.ElementTypes.MosFET:
                    case SwitcherPro.BusinessLayer.Enumerations.ElementTypes.InternalMosFET:
                        {
                            if (Role == ElementRoles.MosFETHighSide)
                            {
                                Component.Resistance = System.Math.Round(socket.ActualCalulatedWithVinMax.Resistance * System.Math.Pow(10, 3), 1);
                                Component.Qty = socket.Component.Quantity;
                                Component.Value = 0;
                            }
                            else
                            {
                                Component.Resistance = System.Math.Round(socket.ActualCalulatedWithVinMax.Resistance * System.Math.Pow(10, 3), 1);
                                Component.Qty = socket.Component.Quantity;
                                Component.Value = 0;
                            }
                            // isDiode is cleared here and set in the diode case, so an entry
                            // reused across element types keeps the correct flag.
                            Component.isDiode = false;
                            break;
                        }
                    case SwitcherPro.BusinessLayer.Enumerations.ElementTypes.Diode:
                        {
                            // These limits bound the diode value the user may enter, from 0.01 to
                            // 10.
                            Component.ValueMaxLimit = 10.0;
                            Component.ValueMinLimit = 0.01;
                            // Example: a calculated voltage of 0.4567 shows as 0.457.
                            Component.Value = System.Math.Round(socket.ActualCalulatedWithVinMax.Voltage, 3);
                            Component.Resistance = System.Math.Round(socket.ActualCalulatedWithVinMax.Resistance * System.Math.Pow(10, 3), 1);
                            Component.Qty = socket.Component.Quantity;
                            Component.isDiode = true;
                            break;
                        }
                }
                return true;
            }

            /// <summary>
            /// Appends the main input specification to the design output as user messages. Only
            /// channel 0 of _DesignSpecToUse is reported, so other channels of a multi-channel
            /// design are left out.
            /// </summary>
            protected void RecordDesignInputs()
            {
                // An empty message serves as the blank separator line.
                _designOutput.AddUserMessage(""); // carriage return/line feed

                _designOutput.AddUserMessage("Basic Design Inputs:");
                // The format string fixes two decimals, so a Vout of 3.3 prints as "3.30"; Iout
                // uses three.
                _designOutput.AddUserMessage("Vout = " + String.Format("{0:0.00}", _DesignSpecToUse.GetChannel(0).Vout));
                _designOutput.AddUserMessage("Iout = " + String.Format("{0:0.000}", _DesignSpecToUse.GetChannel(0).IoutMax));
                _designOutput.AddUserMessage("VinMin = " + String.Format("{0:0.00}", _DesignSpecToUse.GetChannel(0).VinMin));
                _designOutput.AddUserMessage("VinMax = " + String.Format("{0:0.00}", _DesignSpecToUse.GetChannel(0).VinMax));

                _designOutput.AddUserMessage(""); // carriage return/line feed

                _designOutput.AddUserMessage("Other Design Inputs:");
                _designOutput.AddUserMessage("VoRipple = " + String.Format("{0:0.000}", _DesignSpecToUse.GetChannel(0).VoRipple));
                _designOutput.AddUserMessage("VinRipple = " + String.Format("{0:0.000}", _DesignSpecToUse.GetChannel(0).VinRipple));
                _designOutput.AddUserMessage("Phase Margin Min = " + String.Format("{0:0.0}", _DesignSpecToUse.GetChannel(0).PhaseMarginMin));
                _designOutput.AddUserMessage("Gain Margin Min = " + String.Format("{0:0.0}", _DesignSpecToUse.GetChannel(0).GainMarginMin));
            }

            #endregion

            #region Web Design Abstract and Empty Methods

            /// <summary>
            /// Fills FreqTable with four compensation frequencies computed from a gain-phase
            /// calculator for the channel. Any row in CompTable overrides the calculator's matching
            /// resistor or capacitor value first, so the frequencies reflect the what-if component
            /// values. Always reports success.
            /// </summary>
            protected OperationResult RetrieveDesignCompensationFrequenciesTableWhatIfCase(int ChannelNum, ref DesignEngine.FrequencyTable FreqTable, ref DesignEngine.ComponentTable CompTable)
            {
                // FreqTable is cleared first, so repeated calls replace the rows rather than add
                // to them.
                FreqTable.Rows.Clear();
                DataRow Row;

                DesignInput DesignSpecificInputs = _DesignSpecToUse;
                DesignSpecificInputs.GetChannel(0);

                // The calculator comes preloaded for this channel and controller type; only roles
                // present in CompTable are overridden below.
                GainPhaseCalculator GPCalc = RetrievePopulatedGainPhaseCalculator(_Controller.ControllerType, ChannelNum);

                int Pos;
                ElementRoles Role;
                if (CompTable.Rows.Count > 0)
                {
                    for (int comp = 0; comp < CompTable.Rows.Count; comp++)
                    {
                        // The casts unbox directly, so the SocketID column must hold int and the
                        // Value column double, or an InvalidCastException is thrown.
                        Pos = (int)CompTable.Rows[comp]["SocketID"];
                        Role = GetRoleByPartPosition(Pos);
                        // Rows whose role is not one of the seven compensation parts are ignored.
                        switch (Role)
                        {
                            case ElementRoles.ResistorCompTopDivider: GPCalc.R1 = (double)CompTable.Rows[comp]["Value"]; break;
                            case ElementRoles.ResistorCompBotDivider: GPCalc.R2 = (double)CompTable.Rows[comp]["Value"]; break;
                            case ElementRoles.ResistorCompR3: GPCalc.R3 = (double)CompTable.Rows[comp]["Value"]; break;
                            case ElementRoles.ResistorCompR5: GPCalc.R5 = (double)CompTable.Rows[comp]["Value"]; break;
                            case ElementRoles.CapacitorCompC6: GPCalc.C6 = (double)CompTable.Rows[comp]["Value"]; break;
                            case ElementRoles.CapacitorCompC7: GPCalc.C7 = (double)CompTable.Rows[comp]["Value"]; break;
                            case ElementRoles.CapacitorCompC8: GPCalc.C8 = (double)CompTable.Rows[comp]["Value"]; break;
                        }
                    }
                }

                // Type 2 is used only when both C8 and R5 are zero or negative; a positive value
                // in either selects Type 3. With C8 = 0 and R5 = 1000, Type 3 is used.
                if (GPCalc.C8 <= 0 && GPCalc.R5 <= 0)
                {
                    GPCalc.CalcPolesNZeroesType2BasedOnComponents();
                }
                else
                {
                    GPCalc.CalcPolesNZeroesType3BasedOnComponents();
                }

                // FrequencyType codes are fixed by order: 1 is Fz1, 2 is Fz2, 3 is Fp1 and 4 is
                // Fp2.
                Row = FreqTable.NewRow();
                Row["FrequencyType"] = 1;
                // Math.Round rounds halves to even, so 1234.5 Hz is stored as 1234.
                Row["FrequencyValue"] = Math.Round(GPCalc.Fz1);
                FreqTable.Rows.Add(Row);
                Row = FreqTable.NewRow();
                Row["FrequencyType"] = 2;
                Row["FrequencyValue"] = Math.Round(GPCalc.Fz2);
                FreqTable.Rows.Add(Row);
                Row = FreqTable.NewRow();
                Row["FrequencyType"] = 3;
                Row["FrequencyValue"] = Math.Round(GPCalc.Fp1);
                FreqTable.Rows.Add(Row);
                Row = FreqTable.NewRow();
                Row["FrequencyType"] = 4;
                Row["FrequencyValue"] = Math.Round(GPCalc.Fp2);
                FreqTable.Rows.Add(Row);

                return new OperationResult(true, "Compensation frequencies loaded.");
            }

            /// <summary>
            /// Designs start with one channel unless a derived design overrides this.
            /// </summary>
            protected virtual int GetDefualtNumberOfChannels()
            {
                return 1;
            }

            /// <summary>
            /// Default hook that adds no parts and reports success.
            /// </summary>
            protected virtual OperationResult SetExtraComponents()
            {
                return new OperationResult(true, "No extra components needed");
            }

            /// <summary>
            /// PopulateSocketsInDesignChannels
            /// Sockets are added to the first design channel for every defined part position and every internal part.
            /// </summary>
            protected virtual OperationResult PopulateSocketsInDesignChannels(Controller Controller)
            {
                // Builds the sockets of channel 0: one per part position that has a defined role,
                // then one for each internal MOSFET or inductor.
                OperationResult result = new OperationResult();
                ElementRoles Role;

                Array arrayPos = GetElementPositionsEnumerationArray();
                // The loop index itself is used as the part position, so positions are taken to
                // run from 0 up to the enumeration length minus one.
                for (int i = 0; i < arrayPos.Length; i++)
                {
                    Role = GetRoleByPartPosition(i);
                    if (Role != ElementRoles.RoleNotDefined)
                    {
                        // The socket is created with its part position index.
                        Socket SchematicSocket = new Socket(i);
                        Channels.setSocket(0, Role, SchematicSocket);
                    }
                }

                if (Controller.MosFETInternalHighSide)
                {
                    Socket SchematicSocket = new Socket();
                    // Position -1 marks a socket for an internal part that has no schematic part
                    // position.
                    SchematicSocket.Position = -1;
                    Channels.setSocket(0, ElementRoles.MosFETHighSide, SchematicSocket);
                }
                if (Controller.MosFETInternalLowSide)
                {
                    Socket SchematicSocket = new Socket();
                    SchematicSocket.Position = -1;
                    Channels.setSocket(0, ElementRoles.MosFETLowSide, SchematicSocket);
                }
                if (HasInternalInductor)
                {
                    Socket SchematicSocket = new Socket();
                    SchematicSocket.Position = -1;
                    Channels.setSocket(0, ElementRoles.Inductor, SchematicSocket);
                }

                result.Success = true;
                return result;
            }

            /// <summary>
            /// Sets screen positions for the name and value labels of each schematic part from the
            /// TextBlock nodes of the schematic XAML. A part is matched to its label by
            /// SocketNumber and to its text nodes by the names "Refdes" or "Value" followed by the
            /// position index.
            /// </summary>
            protected virtual void PopulateSchematicNameValueLabels(int picWidth, int picHeight)
            {
                string foreground;
                XmlNodeList xnl_txt = GetSchematicNodesFromXamlFile("TextBlock");

                int SocketCount = GetElementPositionsEnumerationArray().Length;
                for (int i = 0; i < SocketCount; i++)
                {
                    ElementRoles Role = GetRoleByPartPosition(i);
                    // Option1 and undefined roles have no label to place.
                    if (Role == ElementRoles.RoleNotDefined ||
                        Role == ElementRoles.Option1)
                        continue;

                    // Sockets with no component are skipped, so their labels keep their current
                    // positions.
                    Element SchematicElement = Channels.getSocket(i).Component;
                    if (SchematicElement != null)
                    {
                        switch (SchematicElement.ElementType)
                        {
                            // Optional lines have no name/value label to place.
                            case ElementTypes.OptionalLine:
                                // do nothing since there is no NameValue object
                                break;
                            default:
                                {
                                    // find the associated SchematicNameValueLabels object
                                    SchematicNameValueLabel nvLabel = null;
                                    // Only the first label with this socket number is used.
                                    foreach (SchematicNameValueLabel nvl in SchematicNameValueLabels)
                                    {
                                        if (nvl.SocketNumber == i)
                                        {
                                            nvLabel = nvl;
                                            break;
                                        }
                                    }

                                    // populate the found SchematicNameValueLabels object
                                    if (nvLabel != null)
                                    {
                                        // Name position
                                        foreach (XmlNode xn in xnl_txt)
                                        {
                                            // Names must match exactly, so position 5 matches
                                            // "Refdes5" but not "Refdes50".
                                            if (xn.Attributes["x:Name"].Value == "Refdes" + i)
                                            {
                                                nvLabel.Name.Position = GetPosition(xn);

                                                foreground = xn.Attributes["Foreground"].Value;
                                                // The name is bolded when the XAML foreground is
                                                // blue, whether written as the color name or as
                                                // opaque ARGB hex.
                                                if (foreground == "Blue" || foreground == "#FF0000FF")
                                                    nvLabel.Name.isBold = true;
                                                break;
                                            }
                                        }
                                        // Value position
                                        foreach (XmlNode xn in xnl_txt)
                                        {
                                            if (xn.Attributes["x:Name"].Value == "Value" + i)
                                            {
                                                nvLabel.Value.Position = GetPosition(xn);
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                }
            }

            protected virtual string getApplicationPath()
            {
                // Any setting other than "1", including a missing one, takes the web branch.
                if (System.Configuration.ConfigurationSettings.AppSettings["IsWinFormsApplication"] == "1")
                {
                    // this is a winForms version, read from the application base directory
                    string path = AppDomain.CurrentDomain.BaseDirectory;
                    // A trailing backslash is ensured so callers can append a file name directly.
                    if (!path.EndsWith("\\"))
                        path += "\\";
                    return path;
                }
                else
                {
                    // this is a webform version, let it read stuff from \bin\...
                    return System.Web.HttpRuntime.AppDomainAppPath + "bin\\";
                }
            }

            /// <summary>
            /// Empty hook; derived designs override it to add or remove special pictures and
            /// labels.
            /// </summary>
            protected virtual void SchematicAddRemoveSpecialPicturesAndNameValueLabels()
            {
            }

            /// <summary>
            /// Empty hook; derived designs override it to add or remove special handles.
            /// </summary>
            protected virtual void SchematicAddRemoveSpecialHandles()
            {
            }

            #endregion

            #region Moved over from Design(Common)

            /// <summary>
            /// PopulateFromDatabase 
            /// retrieves a design from the database and populates the Design Class
            /// </summary>
            /// <param name="DesignID"></param>
            public OperationResult PopulateFromDatabase(int DesignID)
            {
                // Database loading comes first; the per-channel calculations run only if it
                // succeeded.
                OperationResult result = RetrieveDesignFromDatabase(DesignID);

                if (result.Success)
                {
                    OperationResult r;
                    for (int i = 0; i < Channels.Count; i++)
                    {
                        // Calculations run channel by channel and stop at the first failure, whose
                        // message is added to the returned result; later channels are then not
                        // recalculated.
                        r = Update_Basic_Design_Calculations(i, true, true);
                        if (!r.Success)
                        {
                            result.Success = false;
                            result.AddToUserMessage(r.UserMessage);
                            break;
                        }
                    }
                }

                // The notice about the controller not being recommended for new designs is added
                // only after a fully successful load.
                if (result.Success && _Controller.ElementNotRecommendForNewDesign)
                {
                    _DesignMessages.Add(DesignMessageResource.DeviceDisabledMessage, DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.ControllerNRND, 0);
                }
                return result;
            }

            #endregion
        }
    }
