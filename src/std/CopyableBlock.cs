using Microsoft.VisualC;
using System.Runtime.CompilerServices;

namespace std
{
	[NativeCppClass]
	[DebugInfoInPDB]
	[MiscellaneousBits(64)]
	internal struct CopyableBlock
	{
		/// <summary>
		/// Both arguments pass unchanged, in order, to Module1.AssignCopyableBlock.
		/// </summary>
		[SpecialName]
		public static unsafe void CopyFrom(CopyableBlock* a, CopyableBlock* b)
		{
			Module1.AssignCopyableBlock(a, b);
		}
	}
}
