using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace std
{
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct CopyableRecord
	{
		/// <summary>
		/// Both arguments pass unchanged, in order, to Module1.AssignCopyableRecord.
		/// </summary>
		[SpecialName]
		public static unsafe void CopyFrom(CopyableRecord* a, CopyableRecord* b)
		{
			Module1.AssignCopyableRecord(a, b);
		}
	}
}
