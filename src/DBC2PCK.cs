/*
 * Holds the codes shared by the parser, the writers and the windows: the pick-list types that
 * DBCMessage.myPCKType and Program.GetPCKType use (1 to 5), and the message ID types that
 * DBCMessage.myIDType uses (1 and 2, the same values as the first two pick-list types).
 */
namespace DBC2PCK
{
	internal class DBC2PCK
	{
		public const int StandardType = 1;	// 11-bit identifiers, Standard pick list (*.11LST)
		public const int ExtendedType = 2;	// 29-bit identifiers, Enhanced pick list (*.29LST)
		public const int CRBasicType  = 3;	// CRBasic Editor pick list (*.PCK)
		public const int STDENHType   = 4;	// Standard and Enhanced as applicable, and CRBasic Editor
		public const int EditorType   = 5;	// Granite, Shortcut pick list (*.GPK), up to 64 bytes
	}
}
