/*
 * Describes a clickable hot spot on a schematic. It renders either as an absolutely positioned web
 * ImageButton or onto a Windows Forms label with a tooltip. Both forms carry the design ID,
 * element position, socket type and element type: as click-script arguments, or as a
 * semicolon-separated Tag. The tooltip is kept as HTML and reduced to plain text for the desktop
 * form.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Drawing;

namespace SwitcherPro.BusinessLayer.Design
{
	public class SchematicHandle
	{
		public Point Position;
		public int Width;
		public int Height;
		public string ToolTip_HTML;
		public bool Active;
		public bool ShowBorder;
		public int ElementPosition;
		public int SocketType;
		public int ElementType;
		public int DesignID;

		private System.Windows.Forms.ToolTip hotSpotToolTip;
	
		public SchematicHandle()
		{
			Active = true;
			Position = new Point(0, 0);
			Width = 20;
			Height = 20;
			ToolTip_HTML = "Empty Tool tip";
			ShowBorder = true;
			// One tooltip per handle is created here with zero delays, and ProduceDTButton reuses
			// it.
			hotSpotToolTip = new System.Windows.Forms.ToolTip(new System.ComponentModel.Container());
			hotSpotToolTip.BackColor = Color.White;
			hotSpotToolTip.AutomaticDelay = 0;
			hotSpotToolTip.UseFading = true;
			hotSpotToolTip.ReshowDelay = 0;
	
		}

		public ImageButton ProduceImageButton()
		{
			ImageButton bn = new ImageButton();

			bn.BorderWidth = getBorderWidth();
			// Hand-cursor styles are added only for active handles; ShowBorder selects a border
			// width of 1 or 0.
			bn.Style.Value = "position: absolute; z-index: 20; background-color:transparent; " + (Active == true ? "cursor: pointer; cursor: hand; " : "") + "left:" + Position.X.ToString() + "px; top:" + Position.Y.ToString() + "px; width:" + Width.ToString() + "px; height:" + Height.ToString() + "px;";
			bn.ImageUrl = "HotSpotBlank.gif";
			// ToolTip_HTML goes into a single-quoted script string, so it is escaped for one.
			bn.Attributes["onmouseover"] = "DisplayTooltip('" + System.Web.HttpUtility.JavaScriptStringEncode(ToolTip_HTML) + "','white')";
			bn.Attributes["onmouseout"] = "DisplayTooltip('')";
			if (Active == true)
			{
				// Inactive handles get only the hover tooltip, without a click action.
				bn.Attributes["onclick"] = "ShowSelectElementWindow(" + DesignID.ToString() + "," + ElementPosition.ToString() + "," + SocketType.ToString() + "," + ElementType.ToString() + ");";
			}
			return bn;
		}

		public void ProduceDTButton(ref System.Windows.Forms.Label hotSpot, ref System.Windows.Forms.Label toolTipLabel)
		{			
			int position;

			hotSpot.Location = Position;
			hotSpot.Width = Width;
			hotSpot.Height = Height;
			hotSpot.BackColor = Color.Transparent;

			// Line breaks become newlines, and double newlines are collapsed in one pass, so three
			// newlines in a row still leave two.
			string s = ToolTip_HTML.Replace("<br>", "\n");
			s = s.Replace("<br/>", "\n");
			s = s.Replace("\n\n", "\n");

			// The first bold span, with its tags, is cut from the body because it becomes the
			// tooltip title. For example, "<b>L1</b><br>10uH" becomes "\n10uH", then "10uH" after
			// the leading newline is removed.
			position = s.IndexOf("<b>");
			int endPosition = s.IndexOf("</b>") + 4;
			if (position >= 0 && endPosition > position)
			{
				s = s.Remove(position, endPosition - position);
			}

			s = s.Replace("<table><tr><td nowrap>", "");
			s = s.Replace("</td></tr></table>", "");

			if (s.IndexOf("\n") == 0) 
			{
				s = s.Remove(0, 1);
			}

			// An empty body is replaced by a single space.
			if (s.Length == 0)
			{
				s = " ";
			}

			hotSpotToolTip.SetToolTip(hotSpot, s);

			// The title is taken from the original HTML. A missing "<b>" gives -1 + 3 = 2, which
			// the position >= 3 test rejects.
			position = ToolTip_HTML.IndexOf("<b>") + 3;
			endPosition = ToolTip_HTML.IndexOf("</b>");
			if (position >= 3 && endPosition >= position)
			{
				hotSpotToolTip.ToolTipTitle = ToolTip_HTML.Substring(position, endPosition-position);
			}

			// The Tag holds the same four values as the web click handler, separated by
			// semicolons.
			hotSpot.Tag = DesignID.ToString() + ";" + ElementPosition.ToString() + ";" + SocketType.ToString() + ";" + ElementType.ToString();

			toolTipLabel.Text = s;
			toolTipLabel.BackColor = Color.Blue;
		}

		private void hotSpot_MouseHover(object hotSpot, System.EventArgs e)
		{
			((System.Windows.Forms.Control)hotSpot).Cursor = System.Windows.Forms.Cursors.Hand;
		}
		
		#region Properties
		private int getBorderWidth()
		{
			if (ShowBorder == true)
				return 1;

			return 0;
		}
		#endregion
	}
}
