/*
 * Holds a schematic label's text and position, plus a style that is either black normal or blue
 * bold. isBold reads and sets that style. Every constructor starts the label in black normal.
 */
using System.Web.UI.WebControls;
using System.Drawing;
using System.Windows.Forms;

namespace SwitcherPro.BusinessLayer.Design
{
	public class BaseLabel
	{
		protected SchematicLabelStye _LabelStyle;

		public string Text="";
		public Point Position;

		public BaseLabel()
		{
			_LabelStyle = SchematicLabelStye.BlackNormal;
			Text = "Empty";
			Position = new Point(0,0);
			_LabelStyle = SchematicLabelStye.BlackNormal;
		}

		public BaseLabel(string text, int xPos, int yPos)
		{
			Text = text;
			Position = new Point(xPos, yPos);
			_LabelStyle = SchematicLabelStye.BlackNormal;
		}

		public BaseLabel(string text)
		{
			Text = text;
			Position = new Point(0, 0);
			_LabelStyle = SchematicLabelStye.BlackNormal;
		}

		/// <summary>
		/// Reads true only for BlueBold. Setting false always restores BlackNormal.
		/// </summary>
		public bool isBold
		{
			get
			{
				return (_LabelStyle == SchematicLabelStye.BlueBold);
			}
			set
			{
				if (value == true)
				{
					_LabelStyle = SchematicLabelStye.BlueBold;
				}
				else
				{
					_LabelStyle = SchematicLabelStye.BlackNormal;
				}
			}
		}
	}
}
