// Engine functions that their own issues have not written yet (DESIGN.md section 7). Each body
// throws; nothing here counts as done, and each issue removes the entries that it writes.
using System;

partial class Module1
{
    internal static unsafe byte* _st_rotate_image(void* hBarcode, byte* bits, int width, int height, int direction) { throw new NotImplementedException(); }
    internal static unsafe void _st_noise_reduction(void* hBarcode, byte* bits, uint width, uint height) { throw new NotImplementedException(); }
    internal static unsafe void _st_encode_add_qp_byte(sbyte* ptr, byte value) { throw new NotImplementedException(); }
}
