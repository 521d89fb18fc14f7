/*
 * Passes both pointers unchanged to Module1.AssignBasicString, and since the fieldless struct is
 * only taken by pointer, its storage stays native.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std {
    [MiscellaneousBits(64), NativeCppClass]
    [DebugInfoInPDB]
    internal struct NativeBridgeOne {
        [SpecialName]
        public static unsafe void Exchange(NativeBridgeOne* target, NativeBridgeOne* source) {
            Module1.AssignBasicString(target, source);
        }
    }
}
