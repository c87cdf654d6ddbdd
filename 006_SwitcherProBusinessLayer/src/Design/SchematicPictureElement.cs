/*
 * Holds a schematic image's URL and position; its socket number defaults to -1.
 */
using System.Drawing;

namespace SwitcherPro.BusinessLayer.Design
{
	public class SchematicPictureElement
	{
		
		public string ImageUrl;
		public Point Position;
		public int SocketNumber;
		
		public SchematicPictureElement()
		{
			SocketNumber = -1;
		}
	}
}
