/*
 * Builds a SPICE-style netlist for a stored design and returns the paths of every file the netlist
 * needs. BuildNetlistFiles empties a per-design folder under the system temp path and loads the
 * design and its part's XML template. It then turns each main-circuit template line into a netlist
 * line, using the design's components and the INetlistAdapter. Along the way it copies model
 * libraries, gathers include statements and has the adapter write a control-statement file.
 * GetDefaultRefDesEnum maps reference designators to socket indices, and GetSoftStartTime reads
 * the soft-start value from the analysis table by the designID field that BuildNetlistFiles sets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Globalization;
using MelviDor.ModelLibrary;

namespace SwitcherPro.Netlister
{
   /// <summary>
   /// One instance carries state between calls, since designID and tempNetListOutputFolder are
   /// overwritten by each BuildNetlistFiles call and read later in the same call.
   /// </summary>
   public class Netlister
   { 
      /// <summary>
      /// Set by BuildNetlistFiles; GetSoftStartTime looks up the analysis table by this value, so
      /// it only has a meaningful value after BuildNetlistFiles has run.
      /// </summary>
      private int designID;
      
      /// <summary>
      /// Folder holding the "&lt;part&gt;Template.xml" files; it is joined with a literal backslash
      /// when loading, so it should not end with a separator.
      /// </summary>
      private string netlistTemplateFolderPath;

      /// <summary>
      /// Supplies the simulator-specific line formats, model lookups, include syntax and control
      /// file, so the same template can produce netlists for different simulators.
      /// </summary>
      private INetlistAdapter netListAdapter;

      /// <summary>
      /// Check if the design can be netlisted
      /// At the moment this cannot be automatically detected,
      /// one cannot check if the TI part number has a TI part number and is nominally modelable,
      /// we check if the corresponding template exists
      /// </summary>
      /// <param name="tiPartNumber"></param>
      /// <param name="netlistTemplateFolderPath"></param>
      /// <returns></returns>
      public static bool IsNetlistable(string tiPartNumber, string netlistTemplateFolderPath)
      {
         if (string.IsNullOrEmpty(tiPartNumber))
            return false;
         // Uses the same "<part>Template.xml" name that BuildNetlistFiles loads, so a true result
         // means the template load there will find its file.
         return File.Exists(Path.Combine(netlistTemplateFolderPath, tiPartNumber + "Template.xml"));
      }

      /// <summary>
      /// Holds "&lt;temp path&gt;&lt;designID&gt;\" for the current build and also serves as the
      /// folder name for the copied model libraries.
      /// </summary>
      string tempNetListOutputFolder = string.Empty;

      /// <summary>
      /// Constructor 
      /// </summary>
      /// <param name="netListAdapter">The netlist adapter type to use</param>
      /// <param name="netlistTemplateFolderPath">The path to the netlist templates to use</param>
      public Netlister(INetlistAdapter netListAdapter, string netlistTemplateFolderPath)
      {
         this.netlistTemplateFolderPath = netlistTemplateFolderPath;

         this.netListAdapter = netListAdapter;
      }

      /// <summary>
      /// Only removes files at the top level of the folder; subfolders and their contents are left
      /// in place.
      /// </summary>
      private void DeleteAllFilesInTheDirectory(string directoryPath)
      {
         String[] allFilesInDirectory = Directory.GetFiles(directoryPath);
         foreach (String filePath in allFilesInDirectory)
         {
            File.Delete(filePath);
         }
      }

      /// <summary>
      /// Returns the list of all files (fullpath) generated
      /// isMissingAnyModel output 
      /// </summary>
      /// <returns></returns>
      public String[] BuildNetlistFiles(int designID, ref bool isMissingAnyModel)
      {
         // The flag is reset first, so it only reports models missing in this call, not in an
         // earlier one.
         isMissingAnyModel = false;

         this.designID = designID;

         // Each design gets its own folder, so builds for different designs do not share files,
         // while two builds for the same design reuse and clear the same folder.
         tempNetListOutputFolder = System.IO.Path.GetTempPath() + this.designID.ToString() + "\\";

         // An existing folder is emptied, so no file from an earlier run is left in it.
         if (!Directory.Exists(tempNetListOutputFolder))
         {
            Directory.CreateDirectory(tempNetListOutputFolder);
         }
         else 
         {
            //if the folder already exists delete all the files inside
            DeleteAllFilesInTheDirectory(tempNetListOutputFolder);
         }

         // Maps "MainCkt" to the main circuit node and each Subckt name to its node; only the
         // "MainCkt" entry is read below.
         Dictionary<string, XmlNode> dicInstances = new Dictionary<string, XmlNode>();

         // Filled by the adapter's parallel-element and inductor conversions; every value is
         // appended after the main lines at the end of the netlist.
         Dictionary<string, string> dicVirtualParallelElementsADNetlines = new Dictionary<string, string>();

         // Collects, in order, each copied library path, then the control-statement file and
         // lastly the netlist itself; a part used in several sockets adds its library path more
         // than once.
         List<string> copiedFileFullPaths = new List<string>();

         // Include lines the adapter produces for each copied library; they are written at the top
         // of the netlist.
         List<string> nonCopiedIncludeStatements = new List<string>();

         BusinessLayer.Design.Design currentDesign;

         SwitcherPro.BusinessLayer.Enumerations.ControllerTypes ControllerType = BusinessLayer.Enumerations.ControllerTypes.UnsupportedDevice;
         SwitcherPro.BusinessLayer.Design.DesignEngine de=new BusinessLayer.Design.DesignEngine ();
         de.LoadDesignObjectFromDatabase(designID, out ControllerType,out currentDesign);
         // The design used from here on is the one stored in HttpRuntime.Cache under
         // "DesignObject" plus the ID, not the object returned by the load call, so the load is
         // expected to populate that cache entry.
         currentDesign =(SwitcherPro.BusinessLayer.Design.Design) System.Web.HttpRuntime.Cache["DesignObject" + designID];
         // The returned enum type converts a template RefDes such as "U1" into the socket index
         // used by GetSocket.
         Type defaultDesignaters = GetDefaultRefDesEnum(currentDesign);

         List<BusinessLayer.Design.Element> componentsListU1 = currentDesign.Channels.getComponents(0);

         // The first component of getComponents(0) names both the template and the output; for
         // part PART and design 42 this gives "<temp>\42\PART_42_Netlist.cir".
         string netlistFileFullPath = tempNetListOutputFolder + componentsListU1[0].PartNumber + "_" + designID + "_Netlist.cir";

         //read the template for the specific IC
         //get the main circuit tag and add it as a dictionary entry with 
         //the key as "MainCkt" so as to access it easily when building the netlist
         //Also handle the sub circuits (sample the Cin circuit shown below as reference)
         //The xml looks as shown below

         //In Xml
         //<Circuits>

         //   <Circuit InstanceType="MainCkt" Name="Main">

         //   </Circuit>

         //   <Circuit InstanceType="SubCkt" Name="Cin">

         //   </Circuit>

         //In Dictionary
         //1st entry 
         //Key = "MainCkt"
         //value = <Circuit InstanceType="MainCkt" Name="Main"> nodes </Circuit>

         //2nd entry 
         //Key = "Cin"
         //value = XmlNode 

         XmlDocument templateDoc = new XmlDocument();
         // Each child of the first Circuits element must carry an InstanceType attribute, and a
         // Name attribute where it is read; a missing one throws on reading Value, and two
         // circuits with the same key make Add throw.
         templateDoc.Load(netlistTemplateFolderPath + @"\" + componentsListU1[0].PartNumber + "Template.xml");
         XmlNode circuits = templateDoc.GetElementsByTagName("Circuits")[0];
         foreach (XmlNode circuit in circuits.ChildNodes)
         {
            if (circuit.Attributes["InstanceType"].Value.ToString() == "MainCkt" && circuit.Attributes["Name"].Value.ToString() == "Main")
            {
               dicInstances.Add("MainCkt", circuit);
            }
            else if (circuit.Attributes["InstanceType"].Value.ToString() == "Subckt")
            {
               dicInstances.Add(circuit.Attributes["Name"].Value.ToString(), circuit);
            }
         }

         // Throws KeyNotFoundException when the template has no circuit with InstanceType
         // "MainCkt" and Name "Main".
         XmlNode mainCktNode = dicInstances["MainCkt"];

         BusinessLayer.Design.Element component;

         int socketIndex;

         StringBuilder builder = new StringBuilder();

         // Each template line becomes at most one netlist line; the RefDes and InstanceType
         // attributes decide which design component and which adapter conversion fill in its
         // fields.
         foreach (XmlNode node in mainCktNode.ChildNodes)
         {
            string refDes = node.Attributes["RefDes"].Value.ToString();

            string elementType = node.Attributes["ElementType"].Value.ToString();

            string instanceType = node.Attributes["InstanceType"].Value.ToString();

            string netLine = node.InnerText.ToString();//The fields will be populated with names

            // Read for every node, so each template line must have a SubcktName attribute even
            // where the branch taken does not use it.
            string subCircutName = node.Attributes["SubcktName"].Value.ToString(); //Only if InstanceType == "SubcktCall"

            // Enum.Parse throws ArgumentException when a RefDes is not a member of the
            // DefaultRefDes enum, so template designators must match those names exactly.
            if (refDes == "U1")
            {
               //U1 is always the IC
               socketIndex = (int)Enum.Parse(defaultDesignaters, "U1");
               component = currentDesign.GetSocket(socketIndex).Component;

               // Path.GetTempPath ends with a separator, so this is the same folder as
               // tempNetListOutputFolder, and the library sits beside the netlist where a relative
               // include can find it.
               String copiedFullPath = Path.Combine(Path.GetTempPath(), designID.ToString());

               String fileName = string.Format("{0}{1}", component.PartNumber, ".lib");

               String copiedFileName = Path.Combine(copiedFullPath, fileName);

               //Copy the model file to the temporary path
               if (netListAdapter.ModelExists(component.PartNumber, Model.ModelType.Transient))
               {
                  // A part placed in two sockets copies the same .lib again, so the copy overwrites.
                  File.Copy(netListAdapter.GetModel(component.PartNumber, Model.ModelType.Transient).LibraryFilePath, copiedFileName, true);

                  // The include statement names only the file, not a full path, which relies on
                  // the library being copied next to the netlist.
                  netListAdapter.AddModelFileToIncludeStatements(fileName, ref nonCopiedIncludeStatements);

                  copiedFileFullPaths.Add(copiedFileName);

                  //Change the netline since the subcircuit we are using is the vendor specific modified version
                  netLine = netLine.Replace(component.PartNumber, netListAdapter.GetModel(component.PartNumber, Model.ModelType.Transient).SubCircuitName);
               }
               else
               {
                  // A missing model still writes the template line unchanged, so a netlist is
                  // produced and the caller learns of the gap only through this flag.
                  isMissingAnyModel = true;
               }

               builder.AppendLine(netLine);
            }
            else if (instanceType == "DefaultInstance")
            {
               if (elementType == "Capacitor")
               {
                  socketIndex = (int)Enum.Parse(defaultDesignaters, refDes);
                  component = currentDesign.GetSocket(socketIndex).Component;

                  // A non-empty real capacitor is always written; a virtual capacitor is written
                  // only with a nonzero value, and an empty non-virtual capacitor writes nothing,
                  // which drops that branch from the circuit.
                  if ((!component.isEmpty()) && (component.ElementType != BusinessLayer.Enumerations.ElementTypes.VirtualCapacitor))
                  {
                     netLine = netListAdapter.ConvertCapacitorNetListLine(netLine, ((BusinessLayer.Design.Capacitor)component).Value.ToString(CultureInfo.InvariantCulture));
                     builder.AppendLine(netLine);
                  }
                  else if (component.ElementType == BusinessLayer.Enumerations.ElementTypes.VirtualCapacitor && ((BusinessLayer.Design.Capacitor)component).Value != 0)
                  {
                     netLine = netListAdapter.ConvertCapacitorNetListLine(netLine, ((BusinessLayer.Design.Capacitor)component).Value.ToString(CultureInfo.InvariantCulture));
                     builder.AppendLine(netLine);
                  }
               }
               else if (elementType == "Resistor")
               {
                  socketIndex = (int)Enum.Parse(defaultDesignaters, refDes);
                  component = currentDesign.GetSocket(socketIndex).Component;

                  // A zero resistance leaves the line out; the component is cast to Resistor
                  // without an emptiness check, so the socket must hold a Resistor.
                  if (((BusinessLayer.Design.Resistor)component).Value != 0)
                  {
                     netLine = netListAdapter.ConvertResistorNetListLine(netLine, ((BusinessLayer.Design.Resistor)component).Value.ToString(CultureInfo.InvariantCulture));

                     builder.AppendLine(netLine);
                  }
               }
            }
            else if (instanceType == "SubcktCall")
            {
               if (elementType == "ParallelCaps")
               {
                  socketIndex = (int)Enum.Parse(defaultDesignaters, refDes);
                  component = currentDesign.GetSocket(socketIndex).Component;

                  if (!component.isEmpty())
                  {
                     // Value and MaxESR are formatted with the invariant culture so the decimal
                     // separator is always a dot, whatever the server culture; Quantity tells the
                     // adapter how many capacitors to put in parallel.
                     netLine = netListAdapter.ConvertESRMultiCapNetListLine(netLine,
                                                                            subCircutName,
                                                                            refDes,
                                                                            ((BusinessLayer.Design.Capacitor)component).Value.ToString(CultureInfo.InvariantCulture),
                                                                            ((BusinessLayer.Design.Capacitor)component).MaxESR.ToString(CultureInfo.InvariantCulture),
                                                                            component.Quantity,
                                                                            ref dicVirtualParallelElementsADNetlines);

                     builder.AppendLine(netLine);
                  }
               }

               else if (elementType == "ParallelMosFETs")
               {
                  socketIndex = (int)Enum.Parse(defaultDesignaters, refDes);
                  component = currentDesign.GetSocket(socketIndex).Component;

                  if (!component.isEmpty())
                  {
                     // The line is converted first and the part number is then replaced by the
                     // vendor subcircuit name, so the adapter must keep the part number in the
                     // text for that Replace to take effect.
                     netLine =
                        netListAdapter.ConvertMultiMosFETNetlistLine(netLine,
                                                                     subCircutName,
                                                                     refDes,
                                                                     component.Quantity,
                                                                     component.PartNumber,
                                                                     ref dicVirtualParallelElementsADNetlines);

                     String copiedFullPath = Path.Combine(Path.GetTempPath(), designID.ToString());

                     String fileName = string.Format("{0}{1}", component.PartNumber, ".lib");

                     String copiedFileName = Path.Combine(copiedFullPath, fileName);

                     //Copy the model file to the temporary path
                     if (netListAdapter.ModelExists(component.PartNumber, Model.ModelType.Transient))
                     {
                        File.Copy(netListAdapter.GetModel(component.PartNumber, Model.ModelType.Transient).LibraryFilePath, copiedFileName, true);

                        netListAdapter.AddModelFileToIncludeStatements(fileName, ref nonCopiedIncludeStatements);

                        copiedFileFullPaths.Add(copiedFileName);       

                        //Change the netline since the subcircuit we are using is the vendor specific modified version
                        netLine = netLine.Replace(component.PartNumber, netListAdapter.GetModel(component.PartNumber, Model.ModelType.Transient).SubCircuitName);
                     }
                     else
                     {
                        isMissingAnyModel = true;
                     }

                     builder.AppendLine(netLine);
                  }
               }

               else if (elementType == "ParallelDiodes")
               {
                  // Follows the same steps as the MOSFET branch: convert the line, copy the diode
                  // library, add its include and swap in the model's subcircuit name.
                  socketIndex = (int)Enum.Parse(defaultDesignaters, refDes);
                  component = currentDesign.GetSocket(socketIndex).Component;

                  if (!component.isEmpty())
                  {
                     netLine =
                        netListAdapter.ConvertMultiDiodeNetlistLine(netLine,
                                                                    subCircutName,
                                                                    refDes,
                                                                    component.Quantity,
                                                                    component.PartNumber,
                                                                    ref dicVirtualParallelElementsADNetlines);

                     String copiedFullPath = Path.Combine(Path.GetTempPath(), designID.ToString());

                     String fileName = string.Format("{0}{1}", component.PartNumber, ".lib");

                     String copiedFileName = Path.Combine(copiedFullPath, fileName);

                     //Copy the model file to the temporary path
                     if (netListAdapter.ModelExists(component.PartNumber, Model.ModelType.Transient))
                     {
                        File.Copy(netListAdapter.GetModel(component.PartNumber, Model.ModelType.Transient).LibraryFilePath, copiedFileName, true);

                        netListAdapter.AddModelFileToIncludeStatements(fileName, ref nonCopiedIncludeStatements);

                        copiedFileFullPaths.Add(copiedFileName);       

                        //Change the netline since the subcircuit we are using is the vendor specific modified version
                        netLine = netLine.Replace(component.PartNumber, netListAdapter.GetModel(component.PartNumber, Model.ModelType.Transient).SubCircuitName);
                     }
                     else
                     {
                        isMissingAnyModel = true;
                     }

                     builder.AppendLine(netLine);
                  }
               }

               else if (elementType == "DCRInductor")
               {
                  // Unlike the other SubcktCall branches there is no emptiness check, so the
                  // socket must hold an Inductor for the cast to succeed; its DCR is passed for
                  // the series resistance.
                  socketIndex = (int)Enum.Parse(defaultDesignaters, refDes);
                  component = currentDesign.GetSocket(socketIndex).Component;
                  netLine = netListAdapter.ConvertDCRInductorNetListLine(netLine,
                                                                         subCircutName,
                                                                         refDes,
                                                                         ((BusinessLayer.Design.Inductor)component).Value.ToString(CultureInfo.InvariantCulture),
                                                                         ((BusinessLayer.Design.Inductor)component).DCR.ToString(CultureInfo.InvariantCulture),
                                                                         ref dicVirtualParallelElementsADNetlines);

                  builder.AppendLine(netLine);
               }
            }
            else
            {
               // Only an unknown InstanceType stops the build; an unknown ElementType inside a
               // known InstanceType is skipped silently and adds no line.
               throw new Exception("Cannot netlist element " + refDes);
            }
         }

         //Include linked files to build up the netlist

         StringBuilder toBuild = new StringBuilder().AppendLine("**************");

         // The header is built separately because include statements are only known after every
         // element has been processed.
         foreach (string includeStatement in nonCopiedIncludeStatements)
         {
            toBuild.AppendLine(includeStatement);
         }

         toBuild.AppendLine("");

         // The control file name follows the same part number, for example
         // "PARTControlStatements.cir", and goes into the same temp folder.
         String controlStatementsFile = componentsListU1[0].PartNumber + @"ControlStatements.cir";

         String controlStatementsFilefullPath = tempNetListOutputFolder + controlStatementsFile;

         // The adapter writes the control statements to disk here, using the soft-start time
         // looked up for the current designID.
         netListAdapter.BuildControlStatementFile(controlStatementsFilefullPath, GetSoftStartTime());

         copiedFileFullPaths.Add(controlStatementsFilefullPath);

         toBuild.AppendLine(".include ./" + controlStatementsFile);

         // Rebuilds the text as header first, element lines second, so the later appends below
         // land after the circuit body.
         builder = new StringBuilder().AppendLine(toBuild.ToString()).Append(builder.ToString());

         BusinessLayer.Design.DesignInputNullable input = currentDesign.GetDesignInputFromDesign();

         // The load resistor is Vout divided by maximum output current, so Vout 3.3 and IoutMax 6
         // give 0.55 ohm between VOUT and node 0.
         builder.AppendLine(string.Format(CultureInfo.InvariantCulture, @"R_Load VOUT 0 {0}", input.GetChannel(0).Vout / input.GetChannel(0).IoutMax));
         
         // These lines are SPICE comments (starting with "*"), so the timing resistor is only
         // described and never added to the circuit.
         builder.AppendLine(@"********************************");
         builder.AppendLine("*** IF THERE IS VARIABLE FREQUENCY SETTINGS PIN (e.g RT/CLK)");
         builder.AppendLine("*** THE FOLLOWING R_TIMING RESISTOR NEED TO BE ADDED EXPLICITLY");
         builder.AppendLine(@"*R_Timing RT 0 function(FSW) * Add Resistor RT with value as a function of FSW");
         builder.AppendLine("                             * Refer to TPS54620 data sheet page 13 equation 4 for the Timing Resistor Function");
         builder.AppendLine("                             * If an equation cannot be found use the graph (e.g: Fig 20 in the data sheet of TPS54620)");

		 if (netListAdapter is PspiceNetlistAdapter)
         {
             // Only for PSpice: a PULSE source from 0 V to VinMin with 0 delay, 100u rise and
             // fall, 1.6m width and a 1 s period, so the input ramps up once at the start of the
             // run.
             builder.AppendLine(string.Format(CultureInfo.InvariantCulture, "V0 VIN 0 PULSE 0 {0} 0 100u 100u 1.6m 1", input.GetChannel(0).VinMin));

         }

         // Each entry follows a separator line, so definitions the adapter collected for parallel
         // parts and inductors come after all the main lines.
         foreach (KeyValuePair<string, string> entry in dicVirtualParallelElementsADNetlines)
         {
             builder.AppendLine().AppendLine().AppendLine("**************");
             builder.AppendLine(entry.Value);
         }

         // The StreamWriter overwrites any file of the same name; the folder was already cleared
         // at the start of this call.
         StreamWriter sw = new StreamWriter(netlistFileFullPath);
         sw.Write(builder.ToString());
         sw.Flush();
         sw.Close();
         copiedFileFullPaths.Add(netlistFileFullPath);
         // The netlist path is last in the array, after the libraries and the control-statement
         // file.
         return copiedFileFullPaths.ToArray();
      }
      /// <summary>
      /// Looks for a nested enum named DefaultRefDes on the design's runtime type, walking up
      /// through base types until one declares it; the design's type or a base type in this
      /// assembly must define it, or the loop cannot end normally.
      /// </summary>
      private Type GetDefaultRefDesEnum(BusinessLayer.Design.Design _Design)
      {
         Assembly assem = Assembly.GetExecutingAssembly();
         string currentType = _Design.GetType().ToString();
         Type defailtIndexer = null;
         while (defailtIndexer == null)
         {
            // Reflection names nested types with "+", so "Namespace.SomeDesign+DefaultRefDes" is
            // the enum nested inside the design class.
            defailtIndexer = assem.GetType(currentType + "+DefaultRefDes");
            if (defailtIndexer == null)
            {
                // The base type is resolved again by name from the executing assembly, so the base
                // classes along the way must live in this assembly.
                currentType = assem.GetType(currentType).BaseType.ToString();
            }
         }
         return defailtIndexer;
      }

      /// <summary>
      /// Get the Soft Start Time parameter from Analysis table
      /// </summary>
      /// <returns></returns>
      private Decimal GetSoftStartTime()
      {
         System.Data.DataTable AnalysisParam = null;

          SwitcherPro.BusinessLayer.Design.DesignEngine deObj;
          
          // Prefers a copy of the cached analysis table for this design and only asks the
          // DesignEngine to fetch it when the cache has no entry.
          if (System.Web.HttpRuntime.Cache["Analysis" + designID] != null)
              AnalysisParam = ((System.Data.DataTable)System.Web.HttpRuntime.Cache["Analysis" + designID]).Copy();
          else
          {
              deObj = new SwitcherPro.BusinessLayer.Design.DesignEngine();

              AnalysisParam = null;

              deObj.GetAnalysisInformation(designID, out AnalysisParam);
          }

         // Uses the first row whose Parameter is "Slow Start": its default value, or the user's where
         // the user set one; a missing row or a value that does not parse gives 0.
         System.Data.DataRow[] rows =  AnalysisParam.Select("Parameter = 'Slow Start'");
         // No "Slow Start" row gives a soft-start time of 0.
         if (rows.Length > 0)
         {
            Decimal val = new Decimal(0);
            // Decimal.TryParse uses the current culture; "Default Input Nominal" is tried first,
            // and "User Input Nominal" is read only when the default does not parse.
            if(Decimal.TryParse(rows[0]["Default Input Nominal"].ToString(),out val) || Decimal.TryParse(rows[0]["User Input Nominal"].ToString(),out val))
            {
               return val;
            }
         }

         // A row whose two values both fail to parse also ends here with 0.
         return new decimal(0);
      }
   }
}
