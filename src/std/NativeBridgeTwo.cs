/*
 * Passes both pointers unchanged to Module1.MergeRanges, and since the fieldless struct is only
 * taken by pointer, its storage stays native.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std {
    [MiscellaneousBits(64), NativeCppClass]
    [DebugInfoInPDB]
    internal struct NativeBridgeTwo {
        [SpecialName]
        public static unsafe void Transfer(NativeBridgeTwo* target, NativeBridgeTwo* source) {
            Module1.MergeRanges(target, source);
        }
    }
}
