internal partial class Module1
{
    /// <summary>
    /// Reverses a NUL-terminated string in place by swapping bytes from both ends toward the
    /// middle, and always returns 0. For "abcde" (length 5) the loop runs for i = 0 and 1, swapping
    /// a/e and b/d and leaving the middle c. An empty string needs no work. It works byte by byte,
    /// so multi-byte characters come out with their bytes reversed.
    /// </summary>
    internal static unsafe int _st_reverse_string(sbyte* input)
    {
        int i;
        var length = (int)strlen(input);
        // Integer division stops at the midpoint so each pair is swapped exactly once; running to
        // length would swap every pair back again.
        for ( i = 0; i < length / 2; i += 1 )
        {
            var ch = input[i];
            input[i] = input[length - i - 1];
            input[length - i - 1] = ch;
        }

        return 0;
    }

    /// <summary>
    /// Compares two unsigned decimal digit strings by numeric value and returns 1, -1 or 0. Leading
    /// '0' characters are skipped first. "007" and "7" therefore compare equal, and an all-zero
    /// string becomes empty and equals any other all-zero string. After that the longer string is
    /// the larger number. Equal lengths are compared digit by digit from the most significant end,
    /// which works because ASCII digits are ordered like their values.
    /// </summary>
    internal static unsafe int _st_math_compare(sbyte* input1, sbyte* input2)
    {
        while ( *input1 == 48 )
        {
            input1++;
        }

        while ( *input2 == 48 )
        {
            input2++;
        }

        // Example: "0042" vs "315" become "42" and "315", and length 2 against 3 gives -1 without
        // looking at any digit.
        var length1 = (int)strlen(input1);
        var length2 = (int)strlen(input2);
        int result;
        if ( length1 > length2 )
        {
            result = 1;
        }
        else if ( length2 > length1 )
        {
            result = -1;
        }
        else
        {
            int i;
            for ( i = 0; i < length1; i++ )
            {
                if ( input1[i] > input2[i] )
                {
                    return 1;
                }

                if ( input1[i] < input2[i] )
                {
                    return -1;
                }
            }

            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Divides a decimal digit string by d with long division and returns the remainder. Each
    /// quotient digit is passed to _st_math_strcat with output. output is emptied first, so it must
    /// be a writable buffer large enough for the quotient. d must be positive: with d of zero the
    /// division below throws DivideByZeroException, and with a negative d the inner loop never
    /// runs, so i never advances.
    /// </summary>
    internal static unsafe int _st_math_div(sbyte* input, sbyte* output, int d)
    {
        *output = 0;
        var remainder = 0;
        int i;
        for ( i = 0; i < (int)strlen(input); )
        {
            // digits counts the input digits pulled down in this step. Each pull after the first
            // means the partial remainder was still below d, so a 0 quotient digit is emitted.
            // This happens only once output already holds a digit, which suppresses leading zeros.
            var digits = 0;
            // Trace "405" with d = 4: pulling 4 gives remainder 4, quotient digit 1 and remainder
            // 0. Then 0 is pulled and is still below 4; pulling 5 emits a 0 digit, and 5 / 4 gives
            // 1 remainder 1. Output is "101" and the return is 1.
            while ( remainder < d )
            {
                remainder *= 10;
                remainder += (input[i] - 48);
                i++;
                var previous = digits;
                digits++;
                if ( previous > 0 && strlen(output) != 0uL )
                {
                    _st_math_strcat(output, 0);
                }

                // Pulling stops at the end of the input even if the remainder is still below d;
                // the final quotient digit is then 0, so "3" divided by 5 yields "0" and returns
                // 3.
                if ( i >= (int)strlen(input) )
                {
                    break;
                }
            }

            var value = remainder / d;
            remainder -= value * d;
            _st_math_strcat(output, value);
        }

        return remainder;
    }

    /// <summary>
    /// Copies one scan line of a bitmap into buffer as one byte per pixel. The row starts at bmBits
    /// plus row times bmWidthBytes, with the stride's padding included. An 8-bit bitmap is copied
    /// directly, bmWidth bytes. Any other depth is treated as 1 bit per pixel: every byte of the
    /// stride is expanded, most significant bit first, into 0 or 1 bytes. buffer must therefore
    /// hold bmWidthBytes * 8 bytes, which exceeds bmWidth when the stride is padded; a 4-byte
    /// stride writes 32 bytes.
    /// </summary>
    internal static unsafe void load_row(tagBITMAP* pBitmap, int row, byte* buffer)
    {
        var width = pBitmap->bmWidth;
        var bitsPerPixel = pBitmap->bmBitsPixel;
        var widthBytes = pBitmap->bmWidthBytes;
        var pos = 0;
        var ptr = (byte*)pBitmap->bmBits;
        ptr += row * widthBytes;
        if ( bitsPerPixel == 8 )
        {
            memcpy(buffer, ptr, (uint)width);
            return;
        }

        // b is a single-bit mask walked from 0x80 down to 0x01; shifting it to zero ends the inner
        // loop, and it is reset for each following byte.
        var b = 128;
        int i;
        for ( i = 0; i < widthBytes; i++ )
        {
            while ( b != 0 )
            {
                int bit;
                if ( (ptr[i] & b) != 0 )
                {
                    bit = 1;
                }
                else
                {
                    bit = 0;
                }

                buffer[pos] = (byte)bit;
                pos++;
                b >>= 1;
            }

            b = 128;
        }
    }

    /// <summary>
    /// Steps the num counter of the XMLSTR back by one, so the last read position is read again; it
    /// clamps at zero, so an unget at the start has no effect.
    /// </summary>
    internal static unsafe void _st_xml_str_unget(XMLSTR* str)
    {
        if ( str->num != 0 )
        {
            str->num -= 1;
        }
    }

    /// <summary>
    /// Trims leading and trailing whitespace, as judged by isspace, in place by shifting the kept
    /// span to the start and terminating it. For "  ab " start is 2 and end is 3, bytes 2..3 move
    /// to 0..1 and a NUL goes at index 2. An empty or all-whitespace string leaves start at length
    /// and end at -1, so the copy is skipped and index 0 gets the NUL.
    /// </summary>
    internal static unsafe void _st_trim(sbyte* val)
    {
        var length = (int)strlen(val);
        int i;
        for ( i = 0; i < length; i++ )
        {
            if ( isspace(val[i]) == 0 )
            {
                break;
            }
        }

        var start = i;
        for ( i = length - 1; i >= 0; i-- )
        {
            if ( isspace(val[i]) == 0 )
            {
                break;
            }
        }

        var end = i;
        // Copying forwards is correct despite the overlap, because the destination index i - start
        // never passes the source index i.
        for ( i = start; i <= end; i++ )
        {
            val[i - start] = val[i];
        }

        // After the loop i is end + 1, so i - start is the length of the trimmed text.
        val[i - start] = 0;
    }

    /// <summary>
    /// Pushes a new property record for the barcode handle. It walks the next links from ps_head to
    /// the last node, appends a byte-for-byte copy of that node and makes the copy the new ps_head.
    /// Later changes go to the copy while earlier values stay in the node behind it. Returns 0, or
    /// -1 if malloc fails; last-&gt;next then receives the null result it already held, so the list
    /// is unchanged. ps_head must not be null.
    /// </summary>
    internal static unsafe int _st_push_properties(void* hBarcode)
    {
        var pState = (tagST_BARCODE_STATE*)hBarcode;
        var last = pState->ps_head;
        while ( last->next != null )
        {
            last = last->next;
        }

        last->next = (tagST_PROPERTIES*)malloc(PropertiesSize);
        int result;
        if ( last->next == null )
        {
            result = -1;
        }
        else
        {
            var copy = last->next;
            // The memcpy also copies last's link fields, so next and prev are overwritten right
            // after to make the copy the tail, pointing back to last.
            memcpy(copy, last, PropertiesSize);
            copy->next = null;
            copy->prev = last;
            pState->ps_head = copy;
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Writes the directory part of a path into output, whose capacity is len bytes. This is
    /// everything before the last '/' or '\' (ASCII 47 and 92). A path with no separator yields the
    /// current working directory from _getcwd instead. Returns 0 on success and -1 when output is
    /// too small or _getcwd fails.
    /// </summary>
    internal static unsafe int _st_get_directory(sbyte* input, sbyte* output, int len)
    {
        var lastSeparator = -1;
        int i;
        // The loop keeps only the index of the last separator it sees, so earlier separators are
        // overwritten.
        for ( i = 0; i < (int)strlen(input); i++ )
        {
            if ( input[i] == 47 || input[i] == 92 )
            {
                lastSeparator = i;
            }
        }

        int result;
        if ( lastSeparator < 0 )
        {
            if ( _getcwd(output, len) != null )
            {
                result = 0;
            }
            else
            {
                result = -1;
            }
        }
        else if ( (long)len <= (long)lastSeparator )
        {
            // The prefix needs lastSeparator bytes plus a terminator, so len must exceed
            // lastSeparator.
            result = -1;
        }
        else
        {
            // Example: "a/b/c.txt" has its last separator at 3, giving "a/b" with len at least 4.
            // A leading separator, as in "/x", gives an empty string.
            strncpy(output, input, (uint)lastSeparator);
            output[lastSeparator] = 0;
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Writes the file-name part of a path, everything after the last '/' or '\', into output with
    /// capacity len. It returns -1 when the name plus its terminator would not fit, else 0. The
    /// backwards scan ends at -1 when there is no separator, so the whole input is copied.
    /// </summary>
    internal static unsafe int _st_get_filename(sbyte* input, sbyte* output, int len)
    {
        int lastSeparator;
        for ( lastSeparator = (int)strlen(input) - 1; lastSeparator >= 0; lastSeparator-- )
        {
            if ( input[lastSeparator] == 47 || input[lastSeparator] == 92 )
            {
                break;
            }
        }

        // Example: "a/b/c.txt" has length 9 and its last separator at 3, so length is 9 - 3 - 1 =
        // 5 ("c.txt") and len must be at least 6. A path ending in a separator gives an empty
        // name.
        var length = (int)strlen(input) - lastSeparator - 1;
        if ( (long)len <= (long)length )
        {
            return -1;
        }

        // strncpy copies exactly length bytes here without a terminator, hence the explicit NUL on
        // the next line.
        strncpy(output, input + lastSeparator + 1, (uint)length);
        output[length] = 0;
        return 0;
    }

    /// <summary>
    /// Removes a leading double quote (ASCII 34) by shifting the string one byte left. It then
    /// removes a closing double quote if the last remaining byte is one. "\"abc\"" becomes "abc",
    /// and "\"abc" becomes "abc". A string not starting with a quote is left untouched, even if it
    /// ends with one.
    /// </summary>
    internal static unsafe void _st_strip_quotes(sbyte* ptr)
    {
        var length = (int)strlen(ptr);
        if ( *ptr == 34 )
        {
            int i;
            for ( i = 0; i < length - 1; i++ )
            {
                ptr[i] = ptr[i + 1];
            }

            // After the shift the old last byte is duplicated at length - 1, so this NUL shortens
            // the string by one and the new last byte sits at length - 2.
            ptr[length - 1] = 0;
            if ( length > 1 && ptr[length - 2] == 34 )
            {
                ptr[length - 2] = 0;
            }
        }
    }

    /// <summary>
    /// Applies one tag/value pair to the barcode handle. SetNumericSetting is tried first, and
    /// SetStringSetting only if that returns nonzero; the &amp;&amp; short-circuit keeps the string
    /// setter from running once the numeric one succeeds. Returns -1 only when both return nonzero.
    /// </summary>
    internal static unsafe int _st_set_property(void* hBarcode, sbyte* tag, sbyte* val)
    {
        int result;
        if ( SetNumericSetting(hBarcode, tag, val) != 0 && SetStringSetting(hBarcode, tag, val) != 0 )
        {
            result = -1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Returns 1 when runs[0] through runs[3] all lie within a tolerance of runs[0], else 0; four
    /// elements must be readable. The tolerance is 30% of runs[0], truncated, but never below 3.
    /// runs[0] = 20 gives 60 / 10 = 6, while runs[0] = 8 gives 2, raised to 3. So {20, 25, 14, 26}
    /// matches and {20, 27, 20, 20} does not.
    /// </summary>
    internal static unsafe int _st_runs_match_first(ushort* runs)
    {
        var minTolerance = 3;
        var tolerance = (int)((ushort)(*runs * 3));
        tolerance = (ushort)(tolerance / 10);
        if ( tolerance < minTolerance )
        {
            tolerance = (ushort)minTolerance;
        }

        int i;
        for ( i = 1; i < 4; i++ )
        {
            // Each run is compared with runs[0] itself rather than with its neighbour, so small
            // differences cannot accumulate along the sequence.
            if ( (int)abs((int)(runs[i]) - *runs) > tolerance )
            {
                return 0;
            }
        }

        return 1;
    }

    /// <summary>
    /// Applies the same tolerance test as _st_runs_match_first, but measured against runs[1] and
    /// covering runs[2] through runs[5], so six elements must be readable. runs[0] is not tested
    /// for closeness but must be at least runs[1] + runs[2]. Example {25, 10, 11, 9, 10, 12}: the
    /// tolerance is 30 / 10 = 3 and every difference from 10 is at most 2. Since 25 &gt;= 21 the
    /// result is 1; with runs[0] = 20 the last test returns 0.
    /// </summary>
    internal static unsafe int _st_runs_match_second(ushort* runs)
    {
        var minTolerance = 3;
        var tolerance = (int)((ushort)(runs[1] * 3));
        tolerance = (ushort)(tolerance / 10);
        if ( tolerance < minTolerance )
        {
            tolerance = (ushort)minTolerance;
        }

        int i;
        for ( i = 2; i < 6; i++ )
        {
            if ( (int)abs((int)(runs[i]) - runs[1]) > tolerance )
            {
                return 0;
            }
        }

        if ( (int)(*runs) < (int)(runs[1]) + (int)(runs[2]) )
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// Returns 1 if the first sz bytes form well-formed UTF-8 text, otherwise 0. A null pointer or
    /// a leading NUL returns 0 at once. NUL, tab, LF, CR and printable ASCII 32 to 126 are accepted
    /// as single bytes, while other control bytes and 127 fail. Pure ASCII text therefore also
    /// returns 1. An embedded NUL does not end the scan; sz alone bounds it.
    /// </summary>
    internal static unsafe int _st_is_utf8(sbyte* @string, int sz)
    {
        int result;
        if ( @string == null )
        {
            result = 0;
        }
        else
        {
            var ptr = (byte*)@string;
            if ( *ptr == 0 )
            {
                result = 0;
            }
            else
            {
                var end = ptr + sz;
                result = 1;
                while ( ptr < end )
                {
                    if ( *ptr == 0 || *ptr == 9 || *ptr == 10 || *ptr == 13 || (32 <= *ptr && *ptr <= 126) )
                    {
                        ptr += 1;
                    }
                    else if ( end - ptr > 1 && 194 <= *ptr && *ptr <= 223 && 128 <= *(ptr + 1) && *(ptr + 1) <= 191 )
                    {
                        // Two-byte forms start at C2, since C0 and C1 could only encode values
                        // below 128. The end - ptr check keeps the continuation byte inside the
                        // range before it is read.
                        ptr += 2;
                    }
                    else if ( end - ptr > 2 &&
                              ((*ptr == 224 && 160 <= *(ptr + 1) && *(ptr + 1) <= 191 && 128 <= *(ptr + 2) && *(ptr + 2) <= 191) ||
                              (((225 <= *ptr && *ptr <= 236) || *ptr == 238 || *ptr == 239) && 128 <= *(ptr + 1) && *(ptr + 1) <= 191 && 128 <= *(ptr + 2) && *(ptr + 2) <= 191) ||
                              (*ptr == 237 && 128 <= *(ptr + 1) && *(ptr + 1) <= 159 && 128 <= *(ptr + 2) && *(ptr + 2) <= 191)) )
                    {
                        // After E0 the second byte must be A0 to BF to exclude overlong encodings,
                        // and after ED it must be 80 to 9F to exclude the UTF-16 surrogate range.
                        // Leads E1 to EC, EE and EF take any continuation 80 to BF.
                        ptr += 3;
                    }
                    else if ( end - ptr > 3 &&
                              ((*ptr == 240 && 144 <= *(ptr + 1) && *(ptr + 1) <= 191 && 128 <= *(ptr + 2) && *(ptr + 2) <= 191 && 128 <= *(ptr + 3) && *(ptr + 3) <= 191) ||
                              (241 <= *ptr && *ptr <= 243 && 128 <= *(ptr + 1) && *(ptr + 1) <= 191 && 128 <= *(ptr + 2) && *(ptr + 2) <= 191 && 128 <= *(ptr + 3) && *(ptr + 3) <= 191) ||
                              (*ptr == 244 && 128 <= *(ptr + 1) && *(ptr + 1) <= 143 && 128 <= *(ptr + 2) && *(ptr + 2) <= 191 && 128 <= *(ptr + 3) && *(ptr + 3) <= 191)) )
                    {
                        // After F0 the second byte starts at 90 to exclude overlong encodings, and
                        // after F4 it stops at 8F so nothing above U+10FFFF passes. Leads F5 and
                        // up match no branch.
                        ptr += 4;
                    }
                    else
                    {
                        // A byte that starts no accepted form, including a sequence cut off by sz,
                        // rejects the whole buffer.
                        result = 0;
                        break;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Appends the UTF-8 encoding of v to the NUL-terminated buffer ptr, finding the end with
    /// strlen and re-terminating after the new bytes. The buffer needs room for up to four more
    /// bytes plus the NUL. For v = 233, 233 &gt;&gt; 6 = 3 gives C3 and 233 &amp; 63 = 41 gives A9.
    /// A v of zero skips the one-byte branch and is written as C0 80. Values of 2097152 or more
    /// append nothing; only the terminator is rewritten.
    /// </summary>
    internal static unsafe void _st_encode_add_utf8(byte* ptr, int v)
    {
        var length = (int)strlen((sbyte*)ptr);
        if ( v > 0 && v < 128 )
        {
            *(sbyte*)(ptr + length) = (sbyte)v;
            length++;
        }
        else if ( v < 2048 )
        {
            *(sbyte*)(ptr + length) = (sbyte)(v >> 6 | 192);
            length++;
            *(sbyte*)(ptr + length) = (sbyte)(v & 63 | 128);
            length++;
        }
        else if ( v < 65536 )
        {
            *(sbyte*)(ptr + length) = (sbyte)(v >> 12 | 224);
            length++;
            *(sbyte*)(ptr + length) = (sbyte)(v >> 6 & 63 | 128);
            length++;
            *(sbyte*)(ptr + length) = (sbyte)(v & 63 | 128);
            length++;
        }
        else if ( v < 2097152 )
        {
            *(sbyte*)(ptr + length) = (sbyte)(v >> 18 | 240);
            length++;
            *(sbyte*)(ptr + length) = (sbyte)(v >> 12 & 63 | 128);
            length++;
            *(sbyte*)(ptr + length) = (sbyte)(v >> 6 & 63 | 128);
            length++;
            *(sbyte*)(ptr + length) = (sbyte)(v & 63 | 128);
            length++;
        }

        *(sbyte*)(ptr + length) = 0;
    }

    /// <summary>
    /// Appends each byte of the NUL-terminated str as its own code point from 0 to 255. Bytes below
    /// 128 are copied, and higher bytes become two-byte sequences: E9 becomes C3 A9. Reading str
    /// through byte* keeps values above 127 from turning negative. Bytes that already belong to a
    /// UTF-8 sequence are encoded individually like any others.
    /// </summary>
    internal static unsafe void _st_encode_add_str_utf8(byte* ptr, sbyte* str)
    {
        uint i;
        for ( i = 0u; i < strlen(str); i++ )
        {
            _st_encode_add_utf8(ptr, *(byte*)(str + i));
        }
    }

    /// <summary>
    /// Decodes one UTF-8 sequence at index *p of a buffer of sz bytes, returns its code point and
    /// advances *p past it. It returns -1 and leaves *p unchanged when *p is already at sz, or when
    /// the lead byte announces more continuation bytes than remain. The lead's high bits choose the
    /// form, tested from four bytes down. Continuation bytes contribute their low six bits without
    /// further checks. Any byte below C0, a lone continuation byte included, is returned as its own
    /// value.
    /// </summary>
    internal static unsafe int _st_decode_utf8_char(byte* ptr, int* p, int sz)
    {
        var pos = *p;
        int result;
        if ( pos >= sz )
        {
            result = -1;
        }
        else
        {
            var octet = ptr[pos];
            pos++;
            int codePoint;
            if ( (octet & 240) == 240 )
            {
                // pos already points past the lead byte, so three continuation bytes occupy pos,
                // pos + 1 and pos + 2, and the last of them must be below sz.
                if ( pos + 2 >= sz )
                {
                    result = -1;
                    return result;
                }

                codePoint = (octet & 7);
                octet = ptr[pos];
                pos++;
                codePoint <<= 6;
                codePoint |= (octet & 63);
                octet = ptr[pos];
                pos++;
                codePoint <<= 6;
                codePoint |= (octet & 63);
                octet = ptr[pos];
                pos++;
                codePoint <<= 6;
                codePoint |= (octet & 63);
            }
            else if ( (octet & 224) == 224 )
            {
                if ( pos + 1 >= sz )
                {
                    result = -1;
                    return result;
                }

                // Example E2 82 AC: the lead gives 2, then (2 << 6) | 2 = 130, then (130 << 6) |
                // 44 = 8364.
                codePoint = (octet & 15);
                octet = ptr[pos];
                pos++;
                codePoint <<= 6;
                codePoint |= (octet & 63);
                octet = ptr[pos];
                pos++;
                codePoint <<= 6;
                codePoint |= (octet & 63);
            }
            else if ( (octet & 192) == 192 )
            {
                if ( pos >= sz )
                {
                    result = -1;
                    return result;
                }

                codePoint = (octet & 31);
                octet = ptr[pos];
                pos++;
                codePoint <<= 6;
                codePoint |= (octet & 63);
            }
            else
            {
                codePoint = octet;
            }

            *p = pos;
            result = codePoint;
        }

        return result;
    }

    /// <summary>
    /// Passes each byte of the NUL-terminated str, as an unsigned value, to _st_encode_add_qp_byte
    /// with the same output buffer, so that method alone decides how each byte is written.
    /// </summary>
    internal static unsafe void _st_encode_add_qp_str(sbyte* ptr, sbyte* str)
    {
        uint i;
        for ( i = 0u; i < strlen(str); i++ )
        {
            _st_encode_add_qp_byte(ptr, (byte)str[i]);
        }
    }

    /// <summary>
    /// Matches six widths s[0] to s[5] exactly against a fixed table and returns the table's value
    /// for that pattern, or -1 if none match. The table holds 52 patterns, each summing to 10, with
    /// a first width of 2 to 4 and no width above 4. They map one-to-one onto the values 1 to 52. A
    /// partial match inside a group falls through to the following tests, which check exact values
    /// and so cannot misfire. Example: {2, 1, 1, 1, 2, 3} returns 44.
    /// </summary>
    internal static unsafe int _st_micropdf417_cluster_lr(int* s)
    {
        int result;
        if ( *s == 2 )
        {
            if ( s[1] == 1 )
            {
                if ( s[2] == 1 )
                {
                    if ( s[3] == 1 )
                    {
                        if ( s[4] == 2 && s[5] == 3 )
                        {
                            result = 44;
                            return result;
                        }

                        if ( s[4] == 3 && s[5] == 2 )
                        {
                            result = 45;
                            return result;
                        }

                        if ( s[4] == 4 && s[5] == 1 )
                        {
                            result = 46;
                            return result;
                        }
                    }

                    if ( s[3] == 2 )
                    {
                        if ( s[4] == 1 && s[5] == 3 )
                        {
                            result = 43;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 2 )
                        {
                            result = 48;
                            return result;
                        }

                        if ( s[4] == 3 && s[5] == 1 )
                        {
                            result = 47;
                            return result;
                        }
                    }

                    if ( s[3] == 3 )
                    {
                        if ( s[4] == 1 && s[5] == 2 )
                        {
                            result = 49;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 1 )
                        {
                            result = 50;
                            return result;
                        }
                    }

                    if ( s[3] == 4 && s[4] == 1 && s[5] == 1 )
                    {
                        result = 51;
                        return result;
                    }
                }

                if ( s[2] == 2 )
                {
                    if ( s[3] == 1 )
                    {
                        if ( s[4] == 1 && s[5] == 3 )
                        {
                            result = 42;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 2 )
                        {
                            result = 41;
                            return result;
                        }

                        if ( s[4] == 3 && s[5] == 1 )
                        {
                            result = 40;
                            return result;
                        }
                    }

                    if ( s[3] == 2 )
                    {
                        if ( s[4] == 1 && s[5] == 2 )
                        {
                            result = 38;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 1 )
                        {
                            result = 39;
                            return result;
                        }
                    }

                    if ( s[3] == 3 && s[4] == 1 && s[5] == 1 )
                    {
                        result = 52;
                        return result;
                    }
                }

                if ( s[2] == 3 )
                {
                    if ( s[3] == 1 && s[4] == 1 && s[5] == 2 )
                    {
                        result = 37;
                        return result;
                    }

                    if ( s[3] == 2 && s[4] == 1 && s[5] == 1 )
                    {
                        result = 5;
                        return result;
                    }
                }

                if ( s[2] == 4 && s[3] == 1 && s[4] == 1 && s[5] == 1 )
                {
                    result = 6;
                    return result;
                }
            }

            if ( s[1] == 2 )
            {
                if ( s[2] == 1 )
                {
                    if ( s[3] == 1 )
                    {
                        if ( s[4] == 1 && s[5] == 3 )
                        {
                            result = 27;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 2 )
                        {
                            result = 28;
                            return result;
                        }

                        if ( s[4] == 3 && s[5] == 1 )
                        {
                            result = 29;
                            return result;
                        }
                    }

                    if ( s[3] == 2 && s[4] == 2 && s[5] == 1 )
                    {
                        result = 30;
                        return result;
                    }

                    if ( s[3] == 3 && s[4] == 1 && s[5] == 1 )
                    {
                        result = 1;
                        return result;
                    }
                }

                if ( s[2] == 2 )
                {
                    if ( s[3] == 1 )
                    {
                        if ( s[4] == 1 && s[5] == 2 )
                        {
                            result = 36;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 1 )
                        {
                            result = 31;
                            return result;
                        }
                    }

                    if ( s[3] == 2 && s[4] == 1 && s[5] == 1 )
                    {
                        result = 4;
                        return result;
                    }
                }

                if ( s[2] == 3 && s[3] == 1 && s[4] == 1 && s[5] == 1 )
                {
                    result = 7;
                    return result;
                }
            }

            if ( s[1] == 3 )
            {
                if ( s[2] == 1 )
                {
                    if ( s[3] == 1 )
                    {
                        if ( s[4] == 1 && s[5] == 2 )
                        {
                            result = 35;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 1 )
                        {
                            result = 34;
                            return result;
                        }
                    }

                    if ( s[3] == 2 && s[4] == 1 && s[5] == 1 )
                    {
                        result = 15;
                        return result;
                    }
                }

                if ( s[2] == 2 && s[3] == 1 && s[4] == 1 && s[5] == 1 )
                {
                    result = 14;
                    return result;
                }
            }

            if ( s[1] == 4 && s[2] == 1 && s[3] == 1 && s[4] == 1 && s[5] == 1 )
            {
                result = 13;
                return result;
            }
        }

        if ( *s == 3 )
        {
            if ( s[1] == 1 )
            {
                if ( s[2] == 1 )
                {
                    if ( s[3] == 1 )
                    {
                        if ( s[4] == 1 && s[5] == 3 )
                        {
                            result = 26;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 2 )
                        {
                            result = 25;
                            return result;
                        }

                        if ( s[4] == 3 && s[5] == 1 )
                        {
                            result = 24;
                            return result;
                        }
                    }

                    if ( s[3] == 2 )
                    {
                        if ( s[4] == 1 && s[5] == 2 )
                        {
                            result = 22;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 1 )
                        {
                            result = 23;
                            return result;
                        }
                    }

                    if ( s[3] == 3 && s[4] == 1 && s[5] == 1 )
                    {
                        result = 2;
                        return result;
                    }
                }

                if ( s[2] == 2 )
                {
                    if ( s[3] == 1 )
                    {
                        if ( s[4] == 1 && s[5] == 2 )
                        {
                            result = 21;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 1 )
                        {
                            result = 32;
                            return result;
                        }
                    }

                    if ( s[3] == 2 && s[4] == 1 && s[5] == 1 )
                    {
                        result = 3;
                        return result;
                    }
                }

                if ( s[2] == 3 && s[3] == 1 && s[4] == 1 && s[5] == 1 )
                {
                    result = 8;
                    return result;
                }
            }

            if ( s[1] == 2 )
            {
                if ( s[2] == 1 )
                {
                    if ( s[3] == 1 )
                    {
                        if ( s[4] == 1 && s[5] == 2 )
                        {
                            result = 20;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 1 )
                        {
                            result = 33;
                            return result;
                        }
                    }

                    if ( s[3] == 2 && s[4] == 1 && s[5] == 1 )
                    {
                        result = 16;
                        return result;
                    }
                }

                if ( s[2] == 2 && s[3] == 1 && s[4] == 1 && s[5] == 1 )
                {
                    result = 9;
                    return result;
                }
            }

            if ( s[1] == 3 && s[2] == 1 && s[3] == 1 && s[4] == 1 && s[5] == 1 )
            {
                result = 12;
                return result;
            }
        }

        if ( *s == 4 )
        {
            if ( s[1] == 1 )
            {
                if ( s[2] == 1 )
                {
                    if ( s[3] == 1 )
                    {
                        if ( s[4] == 1 && s[5] == 2 )
                        {
                            result = 19;
                            return result;
                        }

                        if ( s[4] == 2 && s[5] == 1 )
                        {
                            result = 18;
                            return result;
                        }
                    }

                    if ( s[3] == 2 && s[4] == 1 && s[5] == 1 )
                    {
                        result = 17;
                        return result;
                    }
                }

                if ( s[2] == 2 && s[3] == 1 && s[4] == 1 && s[5] == 1 )
                {
                    result = 10;
                    return result;
                }
            }

            if ( s[1] == 2 && s[2] == 1 && s[3] == 1 && s[4] == 1 && s[5] == 1 )
            {
                result = 11;
                return result;
            }
        }

        // Reached when no pattern matched, for instance {2, 1, 1, 1, 1, 4}, any widths not summing
        // to 10, or a first width outside 2 to 4.
        result = -1;
        return result;
    }
}
