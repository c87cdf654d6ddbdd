/*
 * Pairs name and value labels for one schematic socket; the value label starts at (0,10), visible,
 * socket 0.
 */
using System.Web.UI.WebControls;

namespace SwitcherPro.BusinessLayer.Design
{
	public class SchematicNameValueLabel
	{
		public BaseLabel Name;
		public BaseLabel Value;
		public bool Visible;
	
		public int SocketNumber;

		public SchematicNameValueLabel()
		{
			Name = new BaseLabel();
			Value = new BaseLabel("Value",0,10);
			Visible = true;
			SocketNumber = 0;
		}
	}
}
