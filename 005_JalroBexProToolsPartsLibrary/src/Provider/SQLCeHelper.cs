using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Xml;
using JalroBex.ProTools.PartsLibrary;
using System.Data.SqlClient;

namespace JalroBex.ProTools.PartsLibrary.Provider
{
    /// <summary>
    /// Builds SqlCeCommand objects from the command library XML resource and fills DataTables from
    /// them. It keeps no state, so each GetCommandObject call parses the resource again from
    /// scratch.
    /// </summary>
    class SQLCeHelper
    {


        //
        // This function takes a command name in the command library XML (SQLCeCommandLibrary)
        // and a database schema version (needs to given to build commands based
        // on a particular database schema/version) and build a command from XML. 
        //
        // The function does not execute the command but builds a command that can 
        // be executed as needed.
        //
        // Examples of a command name would be ReturnAllElementsByTypeID,GetMinLineSpaceAndWidth etc.
        // 
        // Commands defined in the XML file will be for a particular database schema version,
        // selected by its Major Number and Minor Number.
        //
        // Information about commands - their parameters, SQL etc are stored in an XML file
        // and this file is compiled into the assembly as a resource.

        // Inorder to call this function one needs to be familiar with XML structure which is 
        // documented here.
        //
        // Care is taken to validate the information in the XML, however errors in
        // XML data arising from typos will not be caught and 
        // will result in not-so-friendly error messages.
        //
        // Example of the command library XML:
        /*<?xml version="1.0" encoding="utf-8"?>
         
        <DBSchemas>
          <DBSchema Major="1" Minor="6" revison="1">
            <Commands>
              <ReturnAllElementsByTypeID>
                <SQL>sql</SQL>
                <Parameters>
                  <Parameter Name="param-name" DBType="nvarchar|int..." />
                  <Parameter Name="param-name" DBType="nvarchar|int..." />
                  <Parameter Name="param-name" DBType="decimal" Precision="p" Scale="s" />
                </Parameters>

                <!--A command can add SQL strings defined 
                    in other commands using $command-name$-->
              </ReturnAllElementsByTypeID>
            </Commands>
          </DBSchema>
        </DBSchemas>*/
        //
        // The first argument -commandName - of this function is a string which should match 
        // the name of the command in the XML file (<ReturnAllElementsByTypeID> in the example given above)
        //
        // If any error is catched in processing the XML, the function will throw an exception. 

        internal SqlCeCommand GetCommandObject(string commandName, int DBSchemaMajorVersion, int DBSchemaMinorVersion)
        {
            SqlCeCommand command = null;

                //Parse the command library XML to get the required 
                //information

                XmlDocument xmlDoc = new XmlDocument();
                // The library is read from the assembly resource, so edits to
                // SQLCeCommandLibrary.xml take effect only after the assembly is rebuilt.
                xmlDoc.LoadXml(Properties.Resources.SQLCeCommandLibrary);
                   
                XmlNodeList xmlSchemas = xmlDoc.GetElementsByTagName("DBSchema");
                
                XmlNode myCommands = null;
                
                //Iterate through the dbschemas to get the configuration for the required 
                //schema version.

                foreach (XmlNode node in xmlSchemas)
                {
                    // A schema matches only when both Major and Minor equal the requested values,
                    // and the revison attribute is never read. Both attributes must be present and
                    // parse as integers, or this line throws.
                    if ((Convert.ToInt32(node.Attributes["Major"].Value) ==
                        DBSchemaMajorVersion) && 
                        (Convert.ToInt32(node.Attributes["Minor"].Value) ==
                        DBSchemaMinorVersion) &&
                        (node.ChildNodes[0].Name.ToLower()=="commands")
                       )
                    {
                        myCommands = node.ChildNodes[0];
                        // The first matching schema wins, and later DBSchema elements with the
                        // same Major and Minor are not looked at.
                        break;
                    }

                }

                
                XmlNode myCommandNode = null;

                //Find the XMLNode for the command with the name specified by the calling function
                bool commandFound = false;
                // The loop runs over every command instead of stopping at the first match, so that
                // a second definition can be detected.
                foreach (XmlNode node in myCommands.ChildNodes)
                {
                    // Names are compared case-insensitively, so elements that differ only in case
                    // count as the same command and trigger the duplicate error.
                    if (node.Name.ToLower() == commandName.ToLower())
                    {
                        myCommandNode = node;
                        if (!commandFound)
                        {
                            commandFound = true;
                        }
                        else if (commandFound)
                        {
                            //Throw an error if the command was found more than once
                            string errorString = "Comand Name:" + commandName + " is defined more than once in SQLCeCommandLibrary.xml";
                            // This is raised on the second match, so a duplicated command fails
                            // every request for it rather than silently picking one.
                            throw new InvalidOperationException(errorString);
                        }
                    }
                }

                if (!commandFound)
                {
                    string errorString = "Comand Name:" + commandName + " is not defined in SQLCeCommandLibrary.xml";
                    throw new InvalidOperationException(errorString);
                }

                //start filling up the info about the command

                //By default commands defined here will be text commands
                

                //Now lets get the SQL from the command definition.
                //If there are any SQLs defined in other commands 
                //We will need to import that SQL here

                if (myCommandNode.ChildNodes[0].Name.ToLower()=="sql")
                {

                    command = new SqlCeCommand();
                    // The SQL element must be the first child of the command element; a Parameters
                    // element, if present, must come second.
                    String SQLCommand = myCommandNode.ChildNodes[0].InnerText;
                    //Check if the SQL has $, if so we have import
                    //sql from other commands
                    if (SQLCommand.IndexOf("$") >= 0)
                    {
                        //extract the command name

                        String SQLCommandName = SQLCommand.Substring(SQLCommand.IndexOf("$")+ 1 ,
                            SQLCommand.LastIndexOf("$") - SQLCommand.IndexOf("$") - 1);


                        //Find the query with this name

                        XmlNodeList myCommand=null;
                        // Only the text between the first and the last $ is taken as the imported
                        // command name. For example, "SELECT * FROM T WHERE $Filter$" imports
                        // Filter, which means one placeholder per SQL string. With exactly one $,
                        // the computed length is -1 and Substring throws.
                        foreach(XmlNode node in myCommands.ChildNodes)
                        {
                            if(node.Name.ToLower()==SQLCommandName.ToLower())
                            {
                                myCommand=node.ChildNodes;
                                break;
                            }
                        }
                        // This counts the child nodes of the referenced command. The referenced
                        // command must therefore hold only its SQL element and no Parameters
                        // block, or this throws.
                        if (myCommand.Count != 1)
                        {
                            string errorString = "Comand Name:" + commandName + " is defined (" + myCommand.Count.ToString() + ") times in SQLCeCommandLibrary.xml";
                            throw new InvalidOperationException(errorString);
                        }   

                        //get the SQL from the referedd element  match the commandname
                        string  myRetrievedSQLCommandText=null;

                        // If the referenced command's only child is not SQL, the placeholder is
                        // replaced with null, and String.Replace treats that as removing the
                        // placeholder text.
                        if (myCommand[0].Name.ToLower() == "sql")
                            {
                               myRetrievedSQLCommandText = myCommand[0].InnerText;
                            }
                        //put it back in the SQL which we are building here
                        SQLCommand = SQLCommand.Replace("$" + SQLCommandName + "$", myRetrievedSQLCommandText);

                    }

                    // stop workshopping the SQL and
                    //finally set the sql comand text
                        command.CommandText = SQLCommand;


                       
                }
                else
                {
                    // A command whose first child is not SQL is rejected before any parameters are
                    // read.
                    throw new System.Exception("Cannot find Node SQL in " + myCommandNode.Name);
                }


                //Now process the optional paramenters for the command
                

                if (myCommandNode.ChildNodes[1] != null && myCommandNode.ChildNodes[1].Name.ToLower() == "parameters")
                {
                    // Parameters are added to the command in the order they appear in the XML.
                    XmlNodeList myParameters = myCommandNode.ChildNodes[1].ChildNodes;

                    //The parameters must be provided in the right order

                    for (int e = 0; e < myParameters.Count; e++)
                    {

                        // Name and DBType are required on every Parameter element. DBType is
                        // lower-cased, so its case in the XML does not matter.
                        string parameterName = myParameters[e].Attributes["Name"].Value.ToString();
                        string parameterDBType = myParameters[e].Attributes["DBType"].Value.ToString().ToLower();

                        

                        // Bit is only an initial value; every branch of the switch either assigns
                        // a type or throws.
                        SqlDbType parameterSqlDbType = SqlDbType.Bit;

                        switch (parameterDBType)
                        {

                            case "int":

                                parameterSqlDbType = SqlDbType.Int;
                                break;


                            case "nvarchar":

                                parameterSqlDbType = SqlDbType.NVarChar;
                                break;


                            case "tinyint":
                                
                                parameterSqlDbType = SqlDbType.TinyInt;
                                break;

                            case "bit":

                                parameterSqlDbType = SqlDbType.Bit;
                                break;

                            case "smallint":

                                parameterSqlDbType = SqlDbType.SmallInt;
                                break;


                            case "decimal":

                                parameterSqlDbType = SqlDbType.Decimal;
                                break;

                            case "uniqueidentifier":

                                parameterSqlDbType = SqlDbType.UniqueIdentifier;
                                break;

                            case "money":

                                parameterSqlDbType = SqlDbType.Money;
                                break;
                                

                            default:
                                // A DBType that is not listed fails the whole command. A new case
                                // is needed here before the XML can use another type.
                                throw new System.Exception("DBType: " + parameterDBType + " is not handled in the SQLCeHelper");
                        }

                        SqlCeParameter param =null;
                        if (parameterSqlDbType == SqlDbType.Decimal)
                            {
                                byte precision, scale;
                                // Decimal parameters must carry Precision and Scale attributes
                                // whose values fit in a byte (0 to 255), or Convert.ToByte throws.
                                precision = Convert.ToByte(myParameters[e].Attributes["Precision"].Value);
                                scale = Convert.ToByte(myParameters[e].Attributes["Scale"].Value);

                                // Size is precision plus scale; for example, Precision="18"
                                // Scale="4" gives 22. The parameter is input-only, not nullable,
                                // and has no source column.
                                param = new SqlCeParameter(parameterName, parameterSqlDbType, precision + scale, ParameterDirection.Input, false,
                                    precision, scale, null, DataRowVersion.Current, null);

                            }
                        else
                            {
                                param = new SqlCeParameter(parameterName, parameterSqlDbType);
                            }

                        
                        
                        //no support for rowsource, sourceversion
                        command.Parameters.Add(param);

                    }
                }

                
                //finally set the command type

                command.CommandType = System.Data.CommandType.Text;


            return command;
        }


        /// <summary>
        /// Fills a new DataTable from the command. The command's Connection must already be set;
        /// DbDataAdapter.Fill opens a closed connection and closes it again afterwards.
        /// </summary>
        internal DataTable ExecuteCommandReturnDataSet(SqlCeCommand command)
        {

            DataTable myRetrievedDataTable = new DataTable();
            SqlCeDataAdapter myDataAdapter = new SqlCeDataAdapter((SqlCeCommand)command);
           
            myDataAdapter.Fill(myRetrievedDataTable);


             return myRetrievedDataTable;
        }
    }
}
