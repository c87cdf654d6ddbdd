/*
 * Turns a design's XAML schematic file into drawable pieces and renders them. It also supplies
 * default engineering estimates and design-update helpers that specific controller designs can
 * override. LoadSchematicXamlFile fills _SchematicFile, which GetSchematicNodesFromXamlFile
 * queries, so it has to run before any of the populate methods. PopulateSchematicElements loads
 * the background bitmap into _schematicBitmap and rebuilds the picture, name/value label and text
 * label collections. GetSchematicImage then draws those collections into a GDI+ Bitmap, and
 * GetSchematicVisualsForReport draws them, together with design messages, into a WPF
 * DrawingVisual. GetSchematicButtons resizes existing SchematicHandles from the "Hotspot"
 * rectangles in the XAML and turns them into image buttons.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Xml;
using MelviDor.ModelLibrary;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Drawing.Imaging;
using System.Configuration;
using System.Web.Configuration;
using System.Web;
using System.IO;
using System.Windows.Documents;
using System.Data;

using static Jalrobex.DesignReport.SwitcherProSchematicDesignReport;
using SwitcherPro.BusinessLayer.Enumerations;
using JalroBex.ProTools.PartsLibrary;
using JalroBex.ProTools.PartsLibrary.Provider;
using JalroBex.ProTools.Elements;
using Point = System.Windows.Point;
using Color = System.Drawing.Color;
using FontFamily = System.Windows.Media.FontFamily;
using FontStyle = System.Drawing.FontStyle;

#endregion

namespace SwitcherPro.BusinessLayer.Design
{
    /// <summary>
    /// Base class for specific controller design schematics
    /// </summary>
    public partial class Design
    {
        /// <summary>
        /// Removes any SchematicNameValueLabels in collection Matching the ER and 
        /// ChannelNum passed in
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="ER"></param>
        //=========================================================================
        protected void SchematicNameValueLabelRemove(int ChannelNum, ElementRoles ER)
        {
            // Removes at most one label, because the loop stops at the first label whose
            // SocketNumber equals the position that GetPartPositionByRole maps this channel and
            // role to; a second label on the same socket stays. Matches are gathered in a separate
            // list and removed afterwards, because removing from the collection while the foreach
            // enumerates it would invalidate the enumerator.
            List<SchematicNameValueLabel> NameValueLabelToRemove = new List<SchematicNameValueLabel>();
            foreach (SchematicNameValueLabel snvl in SchematicNameValueLabels)
            {
                // GetPartPositionByRole is evaluated again for every label. For example, if this
                // channel and role map to position 4, only a label with SocketNumber 4 matches.
                if (snvl.SocketNumber == GetPartPositionByRole(ChannelNum, ER))
                {
                    NameValueLabelToRemove.Add(snvl);
                    break;
                }
            }
            // The second pass performs the removal outside the enumeration. When nothing matched,
            // this loop does nothing and the collection is left unchanged.
            foreach (SchematicNameValueLabel item in NameValueLabelToRemove)
            {
                SchematicNameValueLabels.Remove(item);
            }
        } // END SchematicNameValueLabelRemove
        //=========================================================================

        /// <summary>
        /// Removes ALL SchematicPictureElements in collection Matching the ER and 
        /// ChannelNum passed in.  This is to handle Sockets that may have more than
        /// 1 pack on it (like SYNC MOFSET for example).  If we refuse this, we will
        /// end up with multiple active pictures in the schematic.  This method is
        /// desiged just to remove both.  The PopulateSchematicPictureElements will
        /// be responsible for adding the correct components back in
        /// </summary>
        //=========================================================================
        protected void SchematicPictureElementRemovePicturesBasedOnElementRole(int ChannelNum, ElementRoles ER)
        {

            // Unlike the label version, this loop has no break, so every picture on the resolved
            // socket position is collected. That covers, for example, a lock picture and a
            // capacitor picture that PopulateSchematicPictureElements gave the same SocketNumber.
            List<SchematicPictureElement> PictureElementToRemove = new List<SchematicPictureElement>();
            foreach (SchematicPictureElement pic in SchematicPictureElements)
            {
                if (pic.SocketNumber == GetPartPositionByRole(ChannelNum, ER))
                {
                    PictureElementToRemove.Add(pic);
                }
            }
            // Removal happens only after the scan, so the collection is not changed while it is
            // being enumerated.
            foreach (SchematicPictureElement item in PictureElementToRemove)
            {
                SchematicPictureElements.Remove(item);
            }
        } // END SchematicPictureElementRemovePicturesBasedOnElementRole
        //=========================================================================

        /// <summary>
        /// Removes any SchematicHandles in collection Matching the ER and 
        /// ChannelNum passed in
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <param name="ER"></param>
        //=========================================================================
        protected void SchematicHandleRemoveBasedOnElementRole(int ChannelNum, ElementRoles ER)
        {
            // Collects every handle whose ElementPosition equals the position resolved from the
            // channel and role. Handles record their socket in ElementPosition, whereas pictures
            // and labels use SocketNumber.
            List<SchematicHandle> SchematicHandlesToRemove = new List<SchematicHandle>();
            foreach (SchematicHandle handle in SchematicHandles)
            {
                if (handle.ElementPosition == GetPartPositionByRole(ChannelNum, ER))
                {
                    SchematicHandlesToRemove.Add(handle);
                }
            }
            // Removal is deferred until after the scan, for the same enumeration reason as in the
            // other removal helpers.
            foreach (SchematicHandle item in SchematicHandlesToRemove)
            {
                SchematicHandles.Remove(item);
            }
        } // END SchematicHandleRemoveBasedOnElementRole
        //=========================================================================

        /// <summary>
        /// Removes the one picture specified
        /// 
        /// Example:
        /// SchematicRemovePicture("CapCeramic0")
        /// SchematicRemovePicture("NonCer1")
        /// </summary>
        /// <param name="PictureName"></param>
        //=========================================================================
        protected void SchematicElementsRemovePicture(string PictureName)
        {
            // Looks up the Image node whose x:Name equals PictureName and builds a
            // SchematicPictureElement that carries only that node's relative ImageUrl. That
            // element is then passed to Remove, so which stored element it matches is decided by
            // how SchematicPictureElement compares for equality.
            string xPath = @"WebControls\SchematicControls\Xaml\";
            string baseFileName = "";
            XmlNodeList imageNodes = GetSchematicNodesFromXamlFile("Image");
            foreach (XmlNode imageNode in imageNodes)
            {
                // Every Image node directly under the canvas must carry an x:Name attribute. For a
                // node without one, Attributes["x:Name"] returns null and reading .Value throws.
                if (imageNode.Attributes["x:Name"].Value == PictureName)
                {
                    baseFileName = imageNode.Attributes["Source"].Value;
                    System.IO.Path.Combine(xPath, baseFileName);
                    SchematicPictureElement spe = new SchematicPictureElement();
                    spe.ImageUrl = System.IO.Path.Combine(xPath, baseFileName);

                    SchematicPictureElements.Remove(spe);
                    // Only the first node with the requested name is used; a later node with the
                    // same name is ignored.
                    break;

                }
            }
        } // END SchematicRemovePicture
        //=========================================================================

        /// <summary>
        /// Adds the one picture specified to the collection
        /// 
        /// Example:
        /// SchematicElementsAddNewPicture("NoCerap0");
        /// SchematicElementsAddNewPicture("Error0");
        /// </summary>
        /// <param name="PictureName"></param>
        //=========================================================================
        protected void SchematicElementsAddNewPicture(string PictureName)
        {
            // Adds one picture, chosen by its x:Name in the loaded XAML. The stored path is
            // relative to the application path, and the position is read from the node through
            // GetPosition. SocketNumber is not set here. If no Image carries the name, nothing is
            // added.
            string xPath = @"WebControls\SchematicControls\Xaml\";
            string baseFileName = "";
            XmlNodeList imageNodes = GetSchematicNodesFromXamlFile("Image");
            foreach (XmlNode imageNode in imageNodes)
            {
                if (imageNode.Attributes["x:Name"].Value == PictureName)
                {
                    SchematicPictureElement spe = new SchematicPictureElement();
                    baseFileName = imageNode.Attributes["Source"].Value;
                    // Joins the XAML folder with the node's Source attribute. For example, a
                    // Source of "Images\Lock.png" gives
                    // "WebControls\SchematicControls\Xaml\Images\Lock.png".
                    spe.ImageUrl = System.IO.Path.Combine(xPath, baseFileName);
                    spe.Position = GetPosition(imageNode);
                    SchematicPictureElements.Add(spe);
                    break;

                }
            }
        } // END SchematicElementsAddNewPicture
        //=========================================================================

        /// <summary>
        /// Populates the SchematicPictureElements collection with the lock and
        /// capacitor pictures of the sockets in this design
        /// </summary>
        /// <param name="picWidth"></param>
        /// <param name="picHeight"></param>
        //=========================================================================
        protected void PopulateSchematicPictureElements(int picWidth, int picHeight)
        {
            // Clears the collection first, so each call rebuilds it from the current socket state.
            // Pictures added earlier through SchematicElementsAddNewPicture are discarded too.
            SchematicPictureElements.Clear();

            // Added from:  SchematicElementsAddNewPicture
            string xPath = "";
            // ImageUrl values are stored relative to the application. GetSchematicImage and
            // GetSchematicVisualsForReport prepend getApplicationPath() when they open the files.
            xPath += @"WebControls\SchematicControls\Xaml\";
            string baseFileName = "";
            XmlNodeList imageNodes = GetSchematicNodesFromXamlFile("Image");

            // Walks every part position in the enumeration array. The index i serves both as the
            // part position for the role lookup and as the socket id passed to Channels.getSocket.
            int NumPartSlots = GetElementPositionsEnumerationArray().Length;
            for (int i = 0; i < NumPartSlots; i++)
            {
                ElementRoles er = GetRoleByPartPosition(i);
                // Positions without a defined role, and sockets without a component, get no
                // pictures at all.
                if (er != ElementRoles.RoleNotDefined)
                {
                    Element ele = this.Channels.getSocket(i).Component;
                    if (ele != null)
                    {
                        // A locked component gets the Image named "Lock" plus its index; for
                        // example, a locked part on socket 3 uses Lock3. This lock picture is
                        // added in addition to any capacitor picture the switch below adds for the
                        // same socket.
                        if (ele.isLocked == true)
                        {
                            foreach (XmlNode imageNode in imageNodes)
                            {
                                // If the XAML has no Image with the expected name, the picture is
                                // skipped without any error.
                                if (imageNode.Attributes["x:Name"].Value == "Lock" + i)
                                {
                                    SchematicPictureElement spe = new SchematicPictureElement();
                                    baseFileName = imageNode.Attributes["Source"].Value;
                                    spe.ImageUrl = System.IO.Path.Combine(xPath, baseFileName);
                                    spe.Position = GetPosition(imageNode);
                                    spe.SocketNumber = i;
                                    SchematicPictureElements.Add(spe);
                                    break;
                                }
                            }
                        }
                        // Chooses the capacitor picture by element type. VirtualCapacitor,
                        // CapCeramic and EmptyCapacitor use "Cer"+i, while CapAluminum,
                        // CapPolymerAluminum and Electrolytic use "NonCer"+i. Any other type adds
                        // nothing beyond a possible lock picture. For example, an Electrolytic on
                        // socket 2 adds NonCer2 with SocketNumber 2.
                        switch (ele.ElementType)
                        {
                            case ElementTypes.VirtualCapacitor:
                            case ElementTypes.CapCeramic:
                            case ElementTypes.EmptyCapacitor:
                                foreach (XmlNode imageNode in imageNodes)
                                {
                                    if (imageNode.Attributes["x:Name"].Value == "Cer" + i)
                                    {
                                        SchematicPictureElement spe = new SchematicPictureElement();
                                        baseFileName = imageNode.Attributes["Source"].Value;
                                        spe.ImageUrl = System.IO.Path.Combine(xPath, baseFileName);
                                        spe.Position = GetPosition(imageNode);
                                        spe.SocketNumber = i;
                                        SchematicPictureElements.Add(spe);
                                        // This inner break leaves only the foreach over the nodes;
                                        // the break that follows ends the switch case.
                                        break;
                                    }
                                }
                                break;
                            case ElementTypes.CapAluminum:
                            case ElementTypes.CapPolymerAluminum:
                            case ElementTypes.Electrolytic:
                                foreach (XmlNode imageNode in imageNodes)
                                {
                                    if (imageNode.Attributes["x:Name"].Value == "NonCer" + i)
                                    {
                                        SchematicPictureElement spe = new SchematicPictureElement();
                                        baseFileName = imageNode.Attributes["Source"].Value;
                                        spe.ImageUrl = System.IO.Path.Combine(xPath, baseFileName);
                                        spe.Position = GetPosition(imageNode);
                                        spe.SocketNumber = i;
                                        SchematicPictureElements.Add(spe);
                                        break;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        } // END PopulateSchematicPictureElements
        //=========================================================================

        /// <summary>
        /// Loads the XAML File associated with this object
        /// </summary>
        //=========================================================================
        protected void LoadSchematicXamlFile()
        {
            // The application path is joined to DiagramFileName by plain string concatenation, so
            // it must already end with a path separator for the file to be found.
            string xmlFilename = getApplicationPath();
            // Replaces any previously loaded document. Every later GetSchematicNodesFromXamlFile
            // call reads this instance.
            _SchematicFile = new XmlDocument();

            String xmlSchematicPath = "";

            // Get the Design matching the controller
            // Get the filename for the .xaml file
            SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter ada = new SwitcherPro2008.DataSets.DesignDataSetTableAdapters.SchematicsTableAdapter();
            // Looks up the Schematics rows for SchematicID; only the first row's DiagramFileName
            // is used.
            SwitcherPro2008.DataSets.Core.DesignDataSet.SchematicsDataTable dt = ada.GetData(SchematicID);
            if (dt.Rows.Count > 0)
            {
                xmlSchematicPath = dt[0].DiagramFileName;
            }
            else
            {
                // When no row exists, the placeholder schematic is loaded instead.
                xmlSchematicPath = "WebControls/SchematicControls/Xaml/NotYetImplemented.xaml";
            }
            // A file that is missing or fails to parse falls back to the placeholder. If the
            // placeholder itself fails to load, that exception propagates to the caller.
            try
            {
                _SchematicFile.Load(xmlFilename + xmlSchematicPath);
            }
            catch
            {
                xmlSchematicPath = "WebControls/SchematicControls/Xaml/NotYetImplemented.xaml";
                _SchematicFile.Load(xmlFilename + xmlSchematicPath);
            }
        } // END LoadSchematicXamlFile
        //=========================================================================

        /// <summary>
        /// Gets the schematic nodes from the .xaml file matching the NodeTypeName passed in
        /// </summary>
        /// <param name="NodeTypeName"></param>
        /// <returns></returns>
        //=========================================================================
        protected XmlNodeList GetSchematicNodesFromXamlFile(string NodeTypeName)
        {
            // XAML elements live in the WPF presentation default namespace, and an XPath step
            // without a prefix only matches elements that have no namespace. A prefix is therefore
            // bound to that namespace and used on every step of the path.
            string NameSpace = "SCH";
            string NameSpaceURI = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(_SchematicFile.NameTable);
            nsmgr.AddNamespace(NameSpace, NameSpaceURI);
            // Selects only the direct children of the top-level Canvas inside the root
            // UserControl; for example, "Image" becomes /SCH:UserControl/SCH:Canvas/SCH:Image.
            // Elements nested inside inner panels are not returned, and the list is empty when
            // nothing matches.
            return _SchematicFile.SelectNodes("/" + NameSpace + ":UserControl/" +
                NameSpace + ":Canvas/" + NameSpace + ":" + NodeTypeName, nsmgr);
        } // END GetSchematicNodesFromXamlFile
        //=========================================================================

        /// <summary>
        /// Populates the SchematicHandles collection with handles.
        /// </summary>
        //=========================================================================
        public virtual void PopulateSchematicHandles()
        {

            string widthStr = "";
            string heightStr = "";

            // Handles are never created here. For each socket with a defined role and a component
            // that is not an OptionalLine, an existing handle at that position takes its area from
            // the Rectangle named "Hotspot"+i. A socket with no entry in SchematicHandles stays
            // without a handle.
            XmlNodeList imageNodes = GetSchematicNodesFromXamlFile("Rectangle");

            int NumPartSlots = GetElementPositionsEnumerationArray().Length;
            for (int i = 0; i < NumPartSlots; i++)
            {
                ElementRoles er = GetRoleByPartPosition(i);
                if (er != ElementRoles.RoleNotDefined)
                {
                    Element ele = this.Channels.getSocket(i).Component;
                    if (ele != null)
                    {
                        switch (ele.ElementType)
                        {
                            case ElementTypes.OptionalLine:
                                break;
                            default:
                            {
                                SchematicHandle sh = null;
                                // There is no break, so when several handles share position i, the
                                // last one in the collection is the one updated.
                                foreach (SchematicHandle existingHandle in SchematicHandles)
                                {
                                    if (existingHandle.ElementPosition == i)
                                    {
                                        sh = existingHandle;
                                    }
                                }
                                if (sh != null)
                                {
                                    foreach (XmlNode imageNode in imageNodes)
                                    {
                                        if (imageNode.Attributes["x:Name"].Value == "Hotspot" + i)
                                        {
                                            sh.Position = GetPosition(imageNode);
                                            widthStr = imageNode.Attributes["Width"].Value;
                                            // Width and Height are parsed with the invariant
                                            // culture, so a value such as "12.6" reads the same
                                            // under any machine locale. The value is then rounded
                                            // to an int: "12.6" becomes 13, and Math.Round's
                                            // default round-half-to-even rule turns "12.5" into
                                            // 12.
                                            sh.Width = (int)Math.Round(double.Parse(widthStr, System.Globalization.CultureInfo.InvariantCulture));
                                            heightStr = imageNode.Attributes["Height"].Value;
                                            sh.Height = (int)Math.Round(double.Parse(heightStr, System.Globalization.CultureInfo.InvariantCulture));
                                            break;
                                        }
                                    }
                                }
                            }
                            break;  
                        }
                    }
                }
            }
        } // END PopulateSchematicHandles
        //=========================================================================


        /// <summary>
        /// Used mostly for the TPS43000 & 40 to set the initial junction
        /// temperature to keep LEM models happy
        /// </summary>
        /// <param name="Channel"></param>
        /// <param name="ElRole"></param>
        /// <param name="Temp"></param>
        //=========================================================================
        protected void SetInitialJunctionTemperatureByRole(int Channel, ElementRoles ElRole, double Temp)
        {
            // When the channel has no socket for the role, the method does nothing.
            Socket socket = Channels.getSocket(Channel, ElRole);
            if (socket != null)
            {
                // Writes the same temperature to all three calculated result sets, so the VinMax,
                // VinMin and VinNom calculations start from an identical junction temperature.
                socket.ActualCalulatedWithVinMax.JunctionTemperature = Temp;
                socket.ActualCalulatedWithVinMin.JunctionTemperature = Temp;
                socket.ActualCalulatedWithVinNom.JunctionTemperature = Temp;
            }
        }

        /// <summary>
        /// Method called from places that need the buttons to be hidden when the underlying
        /// part is not valid for the product.  Only works for select ER roles as of today
        /// </summary>
        //=========================================================================
        public void SchematicButtonsHideInactive()
        {
            // Delegates to SchematicAddRemoveSpecialHandles, the hook through which a design adds
            // or drops handles after they have been sized.
            SchematicAddRemoveSpecialHandles();
        } // END SchematicButtonsHideInactive
        //=========================================================================

        #region VIRTUALS


        /// <summary>
        /// Gets the design messages.
        /// </summary>
        /// <returns></returns>
        public virtual List<DesignMessage> GetDesignMessages()
        {
            // Returns the result of _DesignMessages.GetAll(); overrides can supply design-specific
            // messages instead.
            return _DesignMessages.GetAll();
        }
        /// <summary>
        /// Returns a bitmap image of the current design
        /// </summary>
        //=========================================================================
        public virtual Bitmap GetSchematicImage()
        {

            // Rebuilds the background bitmap and all element collections first, so the image
            // reflects the current sockets. PopulateSchematicElements loads a fresh bitmap into
            // _schematicBitmap on each call, so overlays drawn by an earlier call do not pile up.
            this.PopulateSchematicElements();
            Bitmap schematicBmp = _schematicBitmap;

            // Draws directly onto the bitmap held in _schematicBitmap, and the object returned is
            // that same bitmap.
            Graphics flagPicture = Graphics.FromImage(schematicBmp);
            string xPath = this.getApplicationPath();

            foreach (SchematicPictureElement spe in SchematicPictureElements)
            {
                string bFilename = System.IO.Path.Combine(xPath, spe.ImageUrl);
                // Overlay paths are relative, so the application path is prepended. Each picture
                // is drawn at its own size at its XAML position. The drawing order sets the
                // layering: pictures first, then name/value labels, then text labels on top.
                Bitmap img = new Bitmap(File.OpenRead(bFilename));
                flagPicture.DrawImage(img, spe.Position.X, spe.Position.Y);
            }
            // Pixel-unit fonts keep the text size fixed relative to the bitmap's pixels.
            Font bFont = new Font("Verdana", 12, FontStyle.Bold, GraphicsUnit.Pixel);
            Font regFont = new Font("Verdana", 12, FontStyle.Regular, GraphicsUnit.Pixel);


            Font useFont;
            Color useColor;
            foreach (SchematicNameValueLabel snvl in SchematicNameValueLabels)
            {
                // Labels that are not Visible are skipped entirely. A bold name is drawn in red
                // bold and any other name in black regular, while values are always drawn in black
                // regular.
                if (snvl.Visible)
                {
                    if (snvl.Name.isBold)
                    {
                        useFont = bFont;
                        useColor = Color.Red;
                    }
                    else
                    {
                        useFont = regFont;
                        useColor = Color.Black;
                    }
                    flagPicture.DrawString(snvl.Name.Text, useFont, new SolidBrush(useColor), snvl.Name.Position.X, snvl.Name.Position.Y);
                    flagPicture.DrawString(snvl.Value.Text, regFont, new SolidBrush(Color.Black), snvl.Value.Position.X, snvl.Value.Position.Y);
                }
            }

            foreach (XmlNode textNode in SchematicTextLabels)
            {
                // Text labels draw the TextBlock node's Text attribute at the node's position, so
                // every node collected by PopulateTextLabels needs a Text attribute.
                flagPicture.DrawString(textNode.Attributes["Text"].Value, regFont, new SolidBrush(Color.Black), new PointF(GetPosition(textNode).X, GetPosition(textNode).Y));
            }

            // Flush pushes pending drawing operations to the bitmap before it is returned.
            flagPicture.Flush();
            return schematicBmp;
        }

        /// <summary>
        /// Returns a bitmap image of the current design suitable for report printing and exporting
        /// </summary>
        public List<DrawingVisual> GetSchematicVisualsForReport(Rect workArea, List<Jalrobex.DesignReport.SwitcherProSchematicDesignReport.DesignMessage> designMessages)
        {
            // scale stays 0 unless the diagram is larger than the work area in some dimension, and
            // 0 means no transform is applied at the end.
            double scale = 0;
            List<DrawingVisual> DrawingList = new List<DrawingVisual>();

            // Rebuilds _schematicBitmap and the element collections before anything is drawn.
            this.PopulateSchematicElements();
            DrawingVisual drawing = new DrawingVisual();
            DrawingContext dc = drawing.RenderOpen();

            //Set area vegeth
            int AreaWitdh = (int)(workArea.BottomRight.X - workArea.TopLeft.X);

            double AreaHeight = workArea.BottomRight.Y - workArea.TopLeft.Y;
            double AreaWidth = workArea.BottomRight.X - workArea.TopLeft.X;

            Bitmap schematicBmp = _schematicBitmap;
            //Identify for start and stop position
            Point pointStart = workArea.TopLeft;
            // When there is no bitmap, both points stay at the work area's top-left, so the
            // messages start at the top of the area.
            Point pointStop = workArea.TopLeft;
            //Define the scale to be adjust to the area vegeth 


            if (schematicBmp != null)
            {

                double scaleH;
                double scaleW;
                scaleH = (double)AreaHeight / (Convert.ToDouble(schematicBmp.Height));
                scaleW = (double)AreaWidth / Convert.ToDouble(schematicBmp.Width);

                // Only scales down. If either dimension overflows the area, the smaller of the two
                // ratios is used so the whole diagram fits; a diagram smaller in both dimensions
                // stays at full size. For example, a 600x400 area with an 800x500 bitmap gives
                // scaleH 0.8 and scaleW 0.75, so scale becomes 0.75.
                if (scaleH < 1 || scaleW < 1)
                {
                    if (scaleH > scaleW)
                    {
                        scale = scaleW;
                    }
                    else
                    {
                        scale = scaleH;
                    }
                }


                BitmapSource schematicSource = GetBitmapSource(schematicBmp);
                //Start the positon is based to the diagram size
                pointStart = new Point(workArea.TopLeft.X, workArea.TopLeft.Y);
                // The drawn size comes from the BitmapSource's own Width and Height. pointStop.Y
                // marks the bottom of the diagram, which is where the messages begin.
                pointStop = new Point(pointStart.X + schematicSource.Width, pointStart.Y + schematicSource.Height);
                dc.DrawImage(schematicSource, new Rect(pointStart, pointStop));
            }
            //Plase the start to show messages area
            Point messageArea = new Point(pointStart.X, pointStop.Y);
            // Messages start at the left edge directly below the diagram. messageArea keeps that
            // origin so X can be reset for each new message.
            Point messageStartPoint = new Point(messageArea.X, messageArea.Y);

            // Icon paths are relative to the Xaml folder and are joined with the application path
            // when the icons are loaded.
            string xPath = @"WebControls\SchematicControls\Xaml\";
            string warning = System.IO.Path.Combine(xPath, @"BaseImages\MessageWarning.gif");
            string error = System.IO.Path.Combine(xPath, @"BaseImages\MessageError.gif");
            string info = System.IO.Path.Combine(xPath, @"BaseImages\MessageInfo.gif");
            //Create a design Messages        
            string image = string.Empty;
            foreach (Jalrobex.DesignReport.SwitcherProSchematicDesignReport.DesignMessage designMessage in designMessages)
            {
                Bitmap designMessagesImage = null;
                // Error, Warning and Info each pick an icon. None draws no icon, but its text is
                // still drawn at the current X.
                switch (designMessage.MessageType)
                {
                    case MessageType.Error:
                        image = System.IO.Path.Combine(this.getApplicationPath(), error);
                        designMessagesImage = new System.Drawing.Bitmap(image);
                        break;
                    case MessageType.Warning:
                        image = System.IO.Path.Combine(this.getApplicationPath(), warning);
                        designMessagesImage = new System.Drawing.Bitmap(image);
                        break;
                    case MessageType.Info:
                        image = System.IO.Path.Combine(this.getApplicationPath(), info);
                        designMessagesImage = new System.Drawing.Bitmap(image);
                        break;
                    case MessageType.None:
                        break;
                }

                if (designMessagesImage != null)
                {
                    //draw image
                    dc.DrawImage(GetBitmapSource(designMessagesImage), new Rect(messageStartPoint.X, messageStartPoint.Y, designMessagesImage.Width, designMessagesImage.Height));
                    // After an icon, the text starts 5 units to its right. For example, a 16-wide
                    // icon at X 0 puts the text at X 21.
                    messageStartPoint = new Point(messageStartPoint.X + designMessagesImage.Width + 5, messageStartPoint.Y);
                }
                //Draw Text
                FormattedText text = new FormattedText(designMessage.Message,
                    System.Globalization.CultureInfo.CurrentUICulture,
                    System.Windows.FlowDirection.LeftToRight,
                    new Typeface(new FontFamily(Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Normal,
                        FontStretches.Normal), 14,
                    new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)));
                //Text width area set
                text.MaxTextWidth = AreaWitdh - messageStartPoint.X;
                // MaxTextWidth lets long messages wrap. After each message, Y advances by the
                // text's height and X returns to the left edge, so the next icon starts on a new
                // line.
                dc.DrawText(text, messageStartPoint);
                //Update messages height
                messageStartPoint = new Point(messageArea.X, messageStartPoint.Y + text.Height);
            }

            //Picture
            //Make sure the picture to show are member of list

            foreach (SchematicPictureElement spe in SchematicPictureElements)
            {
                // Overlay pictures are offset by the work area's top-left so they line up with the
                // diagram drawn there. They are drawn after the messages.
                string bFilename = System.IO.Path.Combine(this.getApplicationPath(), spe.ImageUrl);
                BitmapSource img = GetBitmapSource(new Bitmap(bFilename));
                double positionX = spe.Position.X;
                double positionY = (spe.Position.Y);
                pointStart = new Point(workArea.TopLeft.X + positionX, workArea.TopLeft.Y + positionY);
                pointStop = new Point(pointStart.X + img.Width, pointStart.Y + img.Height);
                dc.DrawImage(img, new Rect(pointStart, pointStop));
            }
            //Text on Schematic
            foreach (SchematicNameValueLabel snvl in SchematicNameValueLabels)
            {

                // Name and value positions are XAML coordinates, offset below by the work area's
                // top-left. Values are drawn in black at size 12. Names are drawn in red bold when
                // isBold is set and in black regular otherwise.
                double positionX = snvl.Value.Position.X;
                double positionY = snvl.Value.Position.Y;
                double nameX = snvl.Name.Position.X;
                double nameY = snvl.Name.Position.Y;

                FormattedText draw = new FormattedText(snvl.Value.Text,
                    System.Globalization.CultureInfo.CurrentCulture,
                    System.Windows.FlowDirection.LeftToRight,
                    new Typeface(new FontFamily(Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Normal,
                        FontStretches.Normal), 12, new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)));

                FormattedText nameText;
                if (snvl.Name.isBold)
                {
                    nameText = new FormattedText(snvl.Name.Text,
                        System.Globalization.CultureInfo.CurrentCulture,
                        System.Windows.FlowDirection.LeftToRight,
                        new Typeface(new FontFamily(Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Bold,
                            FontStretches.Normal), 12, new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0)));
                }
                else
                {
                    nameText = new FormattedText(snvl.Name.Text,
                        System.Globalization.CultureInfo.CurrentCulture,
                        System.Windows.FlowDirection.LeftToRight,
                        new Typeface(new FontFamily(Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal), 12,
                        new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)));
                }
                pointStart = new Point(workArea.TopLeft.X + nameX, workArea.TopLeft.Y + nameY);
                dc.DrawText(nameText, pointStart);
                pointStart = new Point(workArea.TopLeft.X + positionX, workArea.TopLeft.Y + positionY);
                dc.DrawText(draw, pointStart);
            }

            //Treats Labels on schematic
            foreach (XmlNode textNode in SchematicTextLabels)
            {

                // Free text labels get the same top-left offset and the same 12-size black text as
                // the label values.
                double positionX = GetPosition(textNode).X;
                double positionY = GetPosition(textNode).Y;
                FormattedText draw = new FormattedText(textNode.Attributes["Text"].Value,
                    System.Globalization.CultureInfo.CurrentCulture,
                    System.Windows.FlowDirection.LeftToRight,
                    new Typeface(new FontFamily(Properties.Resources.DESIGN_REPORT_FONT_FAMILY), FontStyles.Normal, FontWeights.Normal,
                        FontStretches.Normal), 12, new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 0)));

                pointStart = new Point(workArea.TopLeft.X + positionX, workArea.TopLeft.Y + positionY);
                dc.DrawText(draw, pointStart);
            }
            // The context has to be closed before the transform is set, so that all content is
            // recorded. The scale then applies to everything in the visual, messages included.
            dc.Close();
            //Setting the scale to drawing visual according with the area vegeth
            if (scale != 0)
            {
                // Scales around the work area's top-left, which stays fixed. With scale 0.75, a
                // point 100 units to the right of it moves to 75 units.
                drawing.Transform = new ScaleTransform(scale, scale, workArea.TopLeft.X, workArea.TopLeft.Y);
            }

            // The returned list holds this single visual.
            DrawingList.Add(drawing);

            return DrawingList;
        }

        /// <summary>
        /// Virtual method that populates the Schematic Picture
        /// Elements for this design
        /// </summary>
        //=========================================================================
        public virtual void PopulateSchematicElements()
        {
            // The background comes from the Image named "Base"; when no such node exists, the
            // placeholder base image is used instead.
            string backgroundImg = "";
            string xPath = this.getApplicationPath();
            string relativePath = @"WebControls\SchematicControls\Xaml\";
            //Identify the file source on xaml file
            XmlNodeList imageNodes = GetSchematicNodesFromXamlFile("Image");
            foreach (XmlNode imageNode in imageNodes)
            {
                if (imageNode.Attributes["x:Name"].Value == "Base")
                {
                    backgroundImg = imageNode.Attributes["Source"].Value;
                    break;
                }
            }

            if (backgroundImg == "")
            {
                backgroundImg = @"BaseImages\notyetimplementedbase.jpg";
            }

            xPath = System.IO.Path.Combine(xPath, relativePath);
            xPath = System.IO.Path.Combine(xPath, backgroundImg);
            // Loads the background file into a new bitmap, which becomes _schematicBitmap for
            // GetSchematicImage and GetSchematicVisualsForReport to draw on.
            Bitmap schematicBmp = new Bitmap(File.OpenRead(xPath));
            _schematicBitmap = schematicBmp;

            // The order matters. Pictures and name/value labels are rebuilt first, then
            // SchematicAddRemoveSpecialPicturesAndNameValueLabels adjusts those fresh collections,
            // and finally the text labels are collected. The width and height passed in are the
            // background bitmap's pixel size.
            PopulateSchematicPictureElements(schematicBmp.Width, schematicBmp.Height);
            PopulateSchematicNameValueLabels(schematicBmp.Width, schematicBmp.Height);
            SchematicAddRemoveSpecialPicturesAndNameValueLabels();
            PopulateTextLabels();
        } // END PopulateSchematicElements
        //=========================================================================

        // Populates all the special TextBlock Labels for this schematic
        //=========================================================================
        protected void PopulateTextLabels()
        {
            // Clears the collection, then keeps TextBlock nodes whose x:Name starts with "label"
            // in any case; for example, "LabelVout" is kept and "TitleText" is not. The XmlNode
            // itself is stored, and its Text attribute and position are read later when it is
            // drawn.
            SchematicTextLabels.Clear();

            XmlNodeList textNodes = GetSchematicNodesFromXamlFile("TextBlock");
            foreach (XmlNode textNode in textNodes)
            {
                if (textNode.Attributes["x:Name"].Value.ToLower().StartsWith("label"))
                {
                    SchematicTextLabels.Add(textNode);
                }
            }
        } // END PopulateTextLabels
        //=========================================================================

        /// <summary>
        /// Gets the Schematic buttons that cover the area of the
        /// different SchematicPictureElements that the designer
        /// needs to see when clicked on
        /// </summary>
        //=========================================================================
        public virtual List<ImageButton> GetSchematicButtons()
        {
            // Handles are first sized from the hotspots, then adjusted by the special-handle hook,
            // and only then converted. Every button is produced with its border turned off.
            Boolean ShowBorder = false;
            PopulateSchematicHandles();

            SchematicButtonsHideInactive();

            List<ImageButton> imageButtons = new List<ImageButton>();

            foreach (SchematicHandle sh in SchematicHandles)
            {
                sh.ShowBorder = ShowBorder;
                imageButtons.Add(sh.ProduceImageButton());
            }

            return imageButtons;
        } // END GetSchematicButtons
        //=========================================================================

        /// <summary>
        /// Virtual method inherited by the child class.
        /// Returns a resistor value for the CurrentSense from the Controller Part
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        public virtual double EstimateCurrentSenseResistorValue(int ChannelNum)
        {
            // Returns 0.010 when the socket has no component and 0 when the component reports
            // isEmpty(); otherwise it returns the Value of the component cast to Resistor. A
            // component of any other type makes the cast throw InvalidCastException.
            double senseResistor;
            Element elem = Channels.getSocketComponent(ChannelNum, ElementRoles.ResistorCurrentSense);

            if (elem == null)
            {
                senseResistor = 0.010;
            }
            else if (elem.isEmpty())
            {
                senseResistor = 0;
            }
            else
            {
                senseResistor = ((Resistor)elem).Value;
            }
            return senseResistor;
        }  // END EstimateCurrentSenseResistorValue

        /// <summary>
        /// Virtual method inherited by the child class.
        /// Returns a resistor value for the inductor
        /// DCR from the Controller Part
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        public virtual double EstimateInductorDCR(int ChannelNum)
        {
            // Returns 0.010 when there is no inductor component; otherwise it returns DCR from the
            // component cast to Inductor. There is no isEmpty check in this method.
            double inductorDCR;
            Element elem = Channels.getSocketComponent(ChannelNum, ElementRoles.Inductor);

            if (elem == null)
            {
                inductorDCR = 0.010;
            }
            else
            {
                inductorDCR = ((Inductor)elem).DCR;
            }
            return inductorDCR;
        }  // END EstimateInductorDCR

        /// <summary>
        /// Virtual method inherited by the child class.
        /// Returns a diode voltage for the Diode Rectifier from the Controller Part
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        public virtual double EstimateDiodeValue(int ChannelNum)
        {
            double diodeVoltage;
            // Reads from the socket rather than its component. It returns 0.3 when the channel has
            // no rectifier socket, and otherwise the Voltage calculated at VinMax.
            Socket soc = Channels.getSocket(ChannelNum, ElementRoles.DiodeRectifier);
            if (soc == null)  //Align with Controller Not Installed
            {
                diodeVoltage = 0.3;
            }
            else
            {
                diodeVoltage = soc.ActualCalulatedWithVinMax.Voltage;
            }
            return diodeVoltage;
        } // END EstimateDiodeValue

        /// <summary>
        /// Virtual method inherited by the child class.
        /// Returns a mosfet value for the High Vin Max from the Controller Part
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        public virtual double EstimateMosFetHighVinMax(int ChannelNum)
        {
            double resistance;
            // Returns the high-side socket's Resistance calculated at VinMax, or 0.1 when the
            // channel has no such socket.
            Socket soc = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            if (soc != null)  //Align with Controller Not Installed
            {
                resistance = soc.ActualCalulatedWithVinMax.Resistance;
            }
            else
            {
                resistance = 0.1;
            }
            return resistance;
        } // END EstimateMosFetHigh

        /// <summary>
        /// Virtual method inherited by the child class.
        /// Returns a mosfet value for the High Vin Min from the Controller Part
        /// </summary>
        /// <param name="ChannelNum"></param>
        /// <returns></returns>
        public virtual double EstimateMosFetHighVinMin(int ChannelNum)
        {
            double resistance;
            // Same as the VinMax variant, but reads the result set calculated at VinMin, with the
            // same 0.1 fallback.
            Socket soc = Channels.getSocket(ChannelNum, ElementRoles.MosFETHighSide);
            if (soc != null)  //Align with Controller Not Installed
            {
                resistance = soc.ActualCalulatedWithVinMin.Resistance;
            }
            else
            {
                resistance = 0.1;
            }
            return resistance;
        } // END EstimateMosFetHigh

        #endregion

        /// <summary>
        /// Can be overrided by subclasses to update other components based on a single
        /// channel change that may not be resistor or other resistors.  By default it
        /// does nothing but it is called from UpdateXrefForSocket
        /// </summary>
        /// <param name="channelNum"></param>
        public virtual OperationResult UpdateOtherComponentsAfterDesignChange(int channelNum)
        {
            // Default override point: reports success and changes nothing.
            return new OperationResult(true, "no other components to update.");
        }

        /// <summary>
        /// Calculates the Current LImit Resistor based on the 
        /// various things that may have changed (channel number is the passed in)....
        /// </summary>
        public OperationResult UpdateCurrentLimitResistor(int channelNum)
        {
            // Runs three steps in order, calculating the spec, selecting the resistor and saving
            // the xref table. The first failing step stops the rest and returns a failure result.
            OperationResult Op = new OperationResult();
            OperationResult Result = new OperationResult();

            Op = CalculateResistorSpecForCurrentLimitResistor(channelNum);

            if (Op.Success == false)
            {
                Result = new OperationResult(false, "when updating current-limit resistor calculations.");
                Result.AddToUserMessage("while updating the design element xRef table.");
                // The failed step's result is combined into Result through OperationResult's +
                // operator, after the context messages have been added.
                Result += Op;
                return Result;
            }
            Op = SelectResistorForCurrentLimitResistor(channelNum);
            if (Op.Success == false)
            {
                Result = new OperationResult(false, "when updating current-limit resistor calculations.");
                Result.AddToUserMessage("while updating the design element xRef table.");
                Result += Op;
                return Result;
            }
            // Saving runs only after both calculation and selection have succeeded.
            Op = SaveUpdateDesignElementsInDesignElementXRefTable();
            if (Op.Success == false)
            {
                Result.AddToUserMessage("Error in updating parts from Design Element Xref table.");
                Result.AddToUserMessage(Op.UserMessage);
                Result.AddToUserMessage("Design change halted.");
                Result.Success = false;
                return Result;
            }
            Result.AddToUserMessage(Op.UserMessage);
            Result = new OperationResult(true, "Successfully updated current-limit resistor");
            return Result;
        }

        /// <summary>
        /// Gets a socket based on a role.
        /// </summary>
        /// <param name="channelNum"></param>
        /// <param name="roles"></param>
        /// <returns></returns>
        public Socket GetSocket(int channelNum, ElementRoles roles)
        {
            // Thin wrapper over Channels.getSocket, so callers outside the class can reach a
            // socket by channel and role.
            return Channels.getSocket(channelNum, roles);
        }

        /// <summary>
        /// Gets the socket by id.
        /// </summary>
        /// <param name="SocketID"></param>
        /// <returns></returns>
        public Socket GetSocket(int SocketID)
        {
            // Looks a socket up by id through Channels.getSocket.
            return Channels.getSocket(SocketID);
        }

        /// <summary>
        /// Determines whether the current design is mosfet based or not.  This method is used
        /// to skip the loop calculations for such designs.
        /// </summary>
        /// <returns></returns>
        public virtual bool SkipLoopCalculations()
        {
            // Default is false; designs override it to return true when loop calculations should
            // be skipped.
            return false;
        }

        /// <summary>
        /// Gets the available clone sockets by position.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <returns></returns>
        public virtual IList<int> GetAvailableCloneSocketsByPosition(int position)
        {
            // Default returns null, so callers must handle null before using the list.
            return null;
        }

        /// <summary>
        /// Selects the diode by part number.
        /// </summary>
        /// <param name="ChannelNum">The channel num.</param>
        /// <param name="partNumber"></param>
        /// <param name="elemRole"></param>
        public OperationResult SelectDiodeByPartNumber(int ChannelNum, string partNumber, ElementRoles elemRole)
        {
            // The socket is looked up first but only written when a diode row is found. If a row
            // exists and the channel has no socket for elemRole, s is null and the assignment
            // throws.
            Socket s = Channels.getSocket(ChannelNum, elemRole);
            Diode DG = new Diode();
            SwitcherPro2008.DataSets.DiodeDataSetTableAdapters.DiodeViewTableAdapter dt = new SwitcherPro2008.DataSets.DiodeDataSetTableAdapters.DiodeViewTableAdapter();
            SwitcherPro2008.DataSets.DiodeDataSet.DiodeViewDataTable dtText = new SwitcherPro2008.DataSets.DiodeDataSet.DiodeViewDataTable();

            // Only the first row's GUID is used; further rows with the same part number are
            // ignored.
            dtText = dt.GetDataByPartNumber(partNumber);
            if (dtText.Rows.Count > 0 && dtText[0] != null)
            {
                DG.PopulateFromElementID(dtText[0].GUID);
                // A fresh Diode is populated from the GUID with a quantity of 1 and replaces the
                // socket's component.
                DG.Quantity = 1;
                s.Component = DG;
                return new OperationResult(true, "Selected diode successfully. ");
            }
            // When no row matches, the socket is left unchanged and a failure result is returned.
            return new OperationResult(false, "No diode found with this part number. ");

        }

        /// <summary>
        /// Determines whether the efficiency is calculated for the design.
        /// </summary>
        /// <returns></returns>
        public virtual bool IsEfficiencyCalculated()
        {
            // Default is true; designs override it to report that efficiency is not calculated.
            return true;
        }

        /// <summary>
        /// Determines whether [is display loop measured data].
        /// </summary>
        /// <returns></returns>
        public virtual bool DisplayLoopMeasuredData()
        {
            // Default is false; designs override it to enable display of measured loop data.
            return false;
        }

        /// <summary>
        /// Given the controller GUID and a box Specification object, determine if there is any
        /// measured data available.  First, find a VinMax and VoutMax which are directly after
        /// the box specification's VinMax and VoutMax.
        /// 
        /// Returns null if measured data is unavailable.
        /// </summary>
        /// <returns></returns>
        public BoardMeasurementsDataSet GetLoopCurveMeasured(int channelNum, out double frequencyCrossover, out double gainMargin, out double phaseMargin)
        {
            // The out values are set to zero first, so a null return still leaves them defined.
            frequencyCrossover = 0;
            gainMargin = 0;
            phaseMargin = 0;

            BoardMeasurementsDataSet speeds = new BoardMeasurementsDataSet();

            BoardSpecificationRepository repo = new BoardSpecificationRepository();

            speeds.BoardSpecifications.Rows.Clear();
            BoardMeasurementsDataSet.BoardSpecificationsDataTable dt = repo.GetBoardSpecsByControllerId(new Guid(this._Controller.GUID.ToString()), false, true);

            // Returns null when the controller has no board specifications.
            if (dt.Rows.Count == 0) return null;

            LoopMeasurementRepository lmRepo = new LoopMeasurementRepository();

            // Picks the closest Vout across all specs for this channel, then the closest Vin only
            // among rows whose VoutMax equals that Vout, so the pair is one that has actually been
            // measured.
            double closestVout = FindClosestVoutMeasuredData(dt, channelNum);
            double closestVin = FindClosestVinMeasuredData(dt.Select("VoutMax=" + closestVout) as BoardMeasurementsDataSet.BoardSpecificationsRow[], channelNum);


            // Each row matching the pair contributes its spec row and its loop measurements, and
            // several matching rows are merged into one MeasuredLoop table.
            foreach (BoardMeasurementsDataSet.BoardSpecificationsRow row in dt)
            {
                if (row.VoutMax == closestVout && row.VinMax == closestVin)
                {
                    BoardMeasurementsDataSet.MeasuredLoopDataTable dt2 = lmRepo.GetMeasurementsByBoardSpecId(new Guid(row.BoardSpecID.ToString()));
                    speeds.BoardSpecifications.ImportRow(row);
                    speeds.MeasuredLoop.Merge(dt2);
                }
            }

            GainPhaseCalculators.GainPhaseCalculator calculator = new GainPhaseCalculators.GainPhaseCalculator();
            // The calculator returns row indices into speeds.MeasuredLoop. Phase margin and
            // crossover frequency come from the gain-crossover row, and gain margin comes from the
            // phase-crossover row.
            int gainCrossover = calculator.FindGainCrossoverPoint(speeds);
            phaseMargin = speeds.MeasuredLoop[gainCrossover].Phase;


            frequencyCrossover = speeds.MeasuredLoop[gainCrossover].Frequency;

            int phaseCrossover = calculator.FindPhaseCrossoverPoint(speeds);
            gainMargin = speeds.MeasuredLoop[phaseCrossover].Gain;


            return speeds;
        }

        /// <summary>
        /// Gets the maximum allowable controller temperature.
        /// </summary>
        /// <value>The max allowable controller temp.</value>
        public virtual int MaxAllowableControllerTemperature
        {
            get
            {
                // Default limit of 125; designs can override the property.
                return 125;
            }
        }


    }

}
