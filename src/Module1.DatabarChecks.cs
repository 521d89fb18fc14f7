internal partial class Module1
{
    /// <summary>
    /// Gaussian elimination over the field implemented by GaloisDivide and GaloisMultiply, with XOR
    /// as addition. g_Alpha is an augmented matrix stored with a row stride of 37; column index
    /// size is the right-hand side, so rows are processed through r2 &lt;= size. Returns the number
    /// of pivots found, which is the rank.
    /// </summary>
    internal static unsafe int ReduceMatrixRank(tagDMEC* dmec, int size)
    {
        // xClm is the current pivot row and xTmp the current column; an entry is addressed as
        // column + row * 37. xClm advances only when a column yields a pivot, so it ends equal to
        // the rank.
        int xClm, xTmp, xMrk, r1, r2;
        xClm = 0;
        xTmp = xClm;

        while (xTmp < size)
        {
            // If the diagonal entry is zero, the code looks further down the same column for a
            // nonzero entry to swap up.
            if (dmec->g_Alpha[xTmp + (xClm) * 37] == 0)
            {
                r1 = xClm + 1;
                while (r1 < size && dmec->g_Alpha[xTmp + (r1) * 37] == 0)
                {
                    r1 = r1 + 1;
                }
                // The swap starts at column xTmp, not at 0, because every earlier column of these
                // rows is already zero below the pivot rows. The loop runs through column size, so
                // the right-hand side moves with its row.
                if (r1 < size)
                {
                    r2 = xTmp;
                    while (r2 <= size)
                    {
                        xMrk = dmec->g_Alpha[r2 + (r1) * 37];
                        dmec->g_Alpha[r2 + (r1) * 37] = dmec->g_Alpha[r2 + (xClm) * 37];
                        dmec->g_Alpha[r2 + (xClm) * 37] = xMrk;
                        r2 = r2 + 1;
                    }
                }
                // When no row holds a nonzero entry in this column, only the column index moves on
                // and the pivot row stays. For example, with an all-zero column 1, column 2's
                // pivot is sought in row 1.
                if (r1 == size)
                {
                    xTmp = xTmp + 1;
                    continue;
                }
            }
            // Forward elimination clears only the rows below the pivot, leaving an upper echelon
            // form for SubstituteMatrixRows.
            r1 = xClm + 1;
            while (r1 < size)
            {
                if (dmec->g_Alpha[xTmp + (r1) * 37] != 0)
                {
                    // The factor is entry / pivot in the field. XOR is both addition and
                    // subtraction, so row r1 ^= factor * pivot row zeroes column xTmp. That entry
                    // is set to 0 directly, and the loop then starts at xTmp + 1.
                    xMrk = GaloisDivide(dmec, dmec->g_Alpha[xTmp + (r1) * 37],
                        dmec->g_Alpha[xTmp + (xClm) * 37]);
                    dmec->g_Alpha[xTmp + (r1) * 37] = 0;
                    for (r2 = xTmp + 1; r2 <= size; r2++)
                    {
                        dmec->g_Alpha[r2 + (r1) * 37] = (dmec->g_Alpha[r2 + (r1) * 37] ^ GaloisMultiply(dmec, xMrk, dmec->g_Alpha[r2 + (xClm) * 37]));
                    }
                }
                r1 = r1 + 1;
            }
            xTmp = xTmp + 1;
            xClm = xClm + 1;
        }
        // A return equal to size means no column was skipped, so each pivot sits on the diagonal,
        // as SubstituteMatrixRows requires.
        return xClm;
    }

    internal static unsafe void SubstituteMatrixRows(tagDMEC* dmec, int size)
    {
        int x, y, r1;
        // Back substitution from the last row up: each g_beta[x] needs every g_beta[r] with r > x
        // already solved.
        x = size - 1;

        while (x >= 0)
        {
            // y starts as the right-hand side of row x, held in column size of the augmented
            // matrix.
            y = dmec->g_Alpha[size + (x) * 37];
            r1 = size - 1;
            while (r1 > x)
            {
                // The known terms A[x][r] * beta[r] are removed by XOR, which is subtraction in
                // this field.
                y = y ^ GaloisMultiply(dmec, dmec->g_beta[r1], dmec->g_Alpha[r1 + (x) * 37]);
                r1 = r1 - 1;
            }

            // The diagonal entry is the divisor. It is nonzero only when ReduceMatrixRank returned
            // size for the same matrix.
            dmec->g_beta[x] = GaloisDivide(dmec, y, dmec->g_Alpha[x + (x) * 37]);
            x = x - 1;
        }
    }

    internal static unsafe void SetModuleBit(int* array, int nrow, int ncol, int row, int col, int chr, int bit)
    {
        // A negative row wraps to the bottom, and the column is shifted by 4 - (nrow + 4) % 8. For
        // example, with nrow = 10 and row = -1, row becomes 9 and col moves by 4 - 6 = -2.
        if (row < 0)
        {
            row = row + nrow;
            col = col + 4 - (nrow + 4) % 8;
        }

        // A negative column wraps to the right edge, with the matching row shift derived from
        // ncol.
        if (col < 0)
        {
            col = col + ncol;
            row = row + 4 - (ncol + 4) % 8;
        }

        // Each cell stores codeword number * 10 + bit number (bit 1..8), so codeword 3 bit 5
        // becomes 35. A value of 0 marks an empty cell, which the placement scan relies on.
        array[row * ncol + col] = chr * 10 + bit;
    }

    internal static unsafe void PlaceUtahModule(int* array, int nrow, int ncol, int row, int col, int chr)
    {
        // The eight bits of codeword chr form a fixed L shape whose lower-right cell (row, col)
        // holds bit 8. Cells falling off the top or left edge wrap through SetModuleBit.
        SetModuleBit(array, nrow, ncol, row - 2, col - 2, chr, 1);
        SetModuleBit(array, nrow, ncol, row - 2, col - 1, chr, 2);
        SetModuleBit(array, nrow, ncol, row - 1, col - 2, chr, 3);
        SetModuleBit(array, nrow, ncol, row - 1, col - 1, chr, 4);
        SetModuleBit(array, nrow, ncol, row - 1, col, chr, 5);
        SetModuleBit(array, nrow, ncol, row, col - 2, chr, 6);
        SetModuleBit(array, nrow, ncol, row, col - 1, chr, 7);
        SetModuleBit(array, nrow, ncol, row, col, chr, 8);
    }

    internal static unsafe void PlaceCornerA(int* array, int nrow, int ncol, int chr)
    {
        // Corner shape used when the scan reaches (nrow, 0): three bits on the bottom row and five
        // along the top-right edge.
        SetModuleBit(array, nrow, ncol, nrow - 1, 0, chr, 1);
        SetModuleBit(array, nrow, ncol, nrow - 1, 1, chr, 2);
        SetModuleBit(array, nrow, ncol, nrow - 1, 2, chr, 3);
        SetModuleBit(array, nrow, ncol, 0, ncol - 2, chr, 4);
        SetModuleBit(array, nrow, ncol, 0, ncol - 1, chr, 5);
        SetModuleBit(array, nrow, ncol, 1, ncol - 1, chr, 6);
        SetModuleBit(array, nrow, ncol, 2, ncol - 1, chr, 7);
        SetModuleBit(array, nrow, ncol, 3, ncol - 1, chr, 8);
    }

    internal static unsafe void PlaceCornerB(int* array, int nrow, int ncol, int chr)
    {
        // Corner shape used at (nrow - 2, 0) when ncol is not a multiple of 4: three bits down the
        // left column and five at the top-right.
        SetModuleBit(array, nrow, ncol, nrow - 3, 0, chr, 1);
        SetModuleBit(array, nrow, ncol, nrow - 2, 0, chr, 2);
        SetModuleBit(array, nrow, ncol, nrow - 1, 0, chr, 3);
        SetModuleBit(array, nrow, ncol, 0, ncol - 4, chr, 4);
        SetModuleBit(array, nrow, ncol, 0, ncol - 3, chr, 5);
        SetModuleBit(array, nrow, ncol, 0, ncol - 2, chr, 6);
        SetModuleBit(array, nrow, ncol, 0, ncol - 1, chr, 7);
        SetModuleBit(array, nrow, ncol, 1, ncol - 1, chr, 8);
    }

    internal static unsafe void PlaceCornerC(int* array, int nrow, int ncol, int chr)
    {
        // Differs from PlaceCornerB only in its top-row cells, which start at ncol - 2 and run
        // down the right column. It is used at (nrow - 2, 0) when ncol % 8 == 4.
        SetModuleBit(array, nrow, ncol, nrow - 3, 0, chr, 1);
        SetModuleBit(array, nrow, ncol, nrow - 2, 0, chr, 2);
        SetModuleBit(array, nrow, ncol, nrow - 1, 0, chr, 3);
        SetModuleBit(array, nrow, ncol, 0, ncol - 2, chr, 4);
        SetModuleBit(array, nrow, ncol, 0, ncol - 1, chr, 5);
        SetModuleBit(array, nrow, ncol, 1, ncol - 1, chr, 6);
        SetModuleBit(array, nrow, ncol, 2, ncol - 1, chr, 7);
        SetModuleBit(array, nrow, ncol, 3, ncol - 1, chr, 8);
    }

    internal static unsafe void PlaceCornerD(int* array, int nrow, int ncol, int chr)
    {
        // Corner shape used at (nrow + 4, 2) when ncol is a multiple of 8: two bits on the bottom
        // row and a 2×3 block at the top-right.
        SetModuleBit(array, nrow, ncol, nrow - 1, 0, chr, 1);
        SetModuleBit(array, nrow, ncol, nrow - 1, ncol - 1, chr, 2);
        SetModuleBit(array, nrow, ncol, 0, ncol - 3, chr, 3);
        SetModuleBit(array, nrow, ncol, 0, ncol - 2, chr, 4);
        SetModuleBit(array, nrow, ncol, 0, ncol - 1, chr, 5);
        SetModuleBit(array, nrow, ncol, 1, ncol - 3, chr, 6);
        SetModuleBit(array, nrow, ncol, 1, ncol - 2, chr, 7);
        SetModuleBit(array, nrow, ncol, 1, ncol - 1, chr, 8);
    }

    internal static unsafe void _st_ecc200_array(int* array, int nrow, int ncol)
    {
        int col, row;

        // The whole grid is cleared first, because a zero cell is what marks a free position
        // during placement.
        for (row = 0; row < nrow; row++)
        {
            for (col = 0; col < ncol; col++)
            {
                array[row * ncol + col] = 0;
            }
        }

        // Codeword numbers start at 1 and increase by one each time a shape is placed, corners
        // included.
        int chr = 1;

        // The scan starts at row 4, column 0, and moves in diagonal sweeps that alternate between
        // up-right and down-left.
        row = 4;
        col = 0;

        do
        {
            // The corner checks run only at the start of each sweep pair. They fire when the scan
            // position matches one of the special positions for this grid size.
            if (row == nrow && col == 0)
            {
                int arg1 = chr;
                PlaceCornerA(array, nrow, ncol, arg1);
                chr = chr + 1;
            }

            // When ncol % 8 == 4, both PlaceCornerB and PlaceCornerC run at the same position.
            // Each gets its own codeword number, and the later one overwrites any cells they
            // share.
            if (row == nrow - 2 && col == 0 && ncol % 4 != 0)
            {
                int arg2 = chr;
                PlaceCornerB(array, nrow, ncol, arg2);
                chr = chr + 1;
            }

            if (row == nrow - 2 && col == 0 && ncol % 8 == 4)
            {
                int arg3 = chr;
                PlaceCornerC(array, nrow, ncol, arg3);
                chr = chr + 1;
            }

            if (row == nrow + 4 && col == 2 && ncol % 8 == 0)
            {
                int arg4 = chr;
                PlaceCornerD(array, nrow, ncol, arg4);
                chr = chr + 1;
            }

            do
            {
                // Up-right sweep: a shape is placed only if its anchor cell is inside the grid and
                // still empty. Off-grid anchors are skipped while the diagonal keeps moving.
                if (row < nrow && col >= 0 && array[row * ncol + col] == 0)
                {
                    int arg5 = chr;
                    PlaceUtahModule(array, nrow, ncol, row, col, arg5);
                    chr = chr + 1;
                }

                row = row - 2;
                col = col + 2;
            }
            while (row >= 0 && col < ncol);

            // After the up-right sweep, the start moves one row down and three columns right
            // before the down-left sweep begins.
            row = row + 1;
            col = col + 3;

            do
            {
                // Down-left sweep: the same empty-anchor test, moving two rows down and two
                // columns left each step.
                if (row >= 0 && col < ncol && array[row * ncol + col] == 0)
                {
                    int arg6 = chr;
                    PlaceUtahModule(array, nrow, ncol, row, col, arg6);
                    chr = chr + 1;
                }

                row = row + 2;
                col = col - 2;
            }
            while (row < nrow && col >= 0);

            // After the down-left sweep, the next up-right sweep starts three rows down and one
            // column right. The outer loop ends once both coordinates are past the grid.
            row = row + 3;
            col = col + 1;
        }
        while (!(row >= nrow && col >= ncol));

        // If the bottom-right cell was never filled, it and the cell at row nrow - 2, column ncol
        // - 2 are set to 1. This value is not in the chr * 10 + bit form.
        if (array[nrow * ncol - 1] == 0)
        {
            array[nrow * ncol - ncol - 2] = 1;
            array[nrow * ncol - 1] = 1;
        }
    }

    internal static unsafe int IsRunRatioAcceptable(ushort* runs, int count)
    {
        // An empty run list is rejected.
        if (count == 0)
        {
            return 0;
        }
        int mn_widths;
        int mx_widths = mn_widths = runs[0];
        int j = 1;
        while (j < count)
        {
            if (runs[j] < mn_widths)
            {
                mn_widths = runs[j];
            }
            if (runs[j] > mx_widths)
            {
                mx_widths = runs[j];
            }
            j = j + 1;
        }
        // Integer division truncates, so for example max 41 and min 2 gives 20 and still passes.
        // Only ratios of 21 or more fail.
        if (mx_widths / mn_widths > 20)
        {
            return 0;
        }
        return 1;
    }

    internal static unsafe int CountCombinations(int* widths, int elements, int maxWidth, int noNarrow)
    {
        int i, j, d, m, wc;
        int ret = 0;
        int striscia = 0;
        j = 0;
        // wc becomes the total module count of all elements. It shrinks as each element's width is
        // consumed below.
        wc = 0;
        while (j < elements)
        {
            wc = wc + widths[j];
            j = j + 1;
        }

        i = 0;
        while (i < elements - 1)
        {
            j = 1;
            // striscia holds a bit for each element so far whose width is 1, plus the current
            // element while the candidate width j is 1. A zero value means no narrow element has
            // been used yet.
            striscia = striscia | 1 << i;
            while (j < widths[i])
            {
                // For each width j smaller than the actual width of element i, d counts the ways
                // to split the remaining modules over the remaining elements. Summing these over
                // all elements gives the lexicographic rank of the width sequence.
                d = Binomial(wc - j - 1, elements - i - 2);
                // When noNarrow is 0 and no narrow element has appeared yet, the splits in which
                // no remaining element is narrow are removed from d.
                if (noNarrow == 0 && striscia == 0 && wc - j - (elements - i - 1) >= elements - i - 1)
                {
                    d = d - Binomial(wc - j - (elements - i), elements - i - 2);
                }
                // With more than one element left, d drops the splits in which some remaining
                // element would exceed maxWidth. With exactly one element left, that last element
                // gets all of wc - j, so at most one split is invalid.
                if (elements - i - 1 > 1)
                {
                    m = 0;
                    int r;
                    r = wc - j - (elements - i - 2);
                    while (r > maxWidth)
                    {
                        m = m + Binomial(wc - j - r - 1, elements - i - 3);
                        r = r - 1;
                    }
                    d = d - m * (elements - 1 - i);
                }
                else if (wc - j > maxWidth)
                {
                    d = d - 1;
                }
                ret = ret + d;
                j = j + 1;
                striscia = striscia & ~(1 << i);
            }

            // After the loop, j equals the actual width of element i (when that width is at least
            // 1), which is removed from the remaining total.
            wc = wc - j;
            i = i + 1;
        }

        return ret;
    }

    internal static unsafe void ExpandNarrowWidths(int* eDist, int* widths, int n, int K)
    {
        int i;
        int minWidth = 10;
        // Widths are rebuilt from sums of adjacent pairs (eDist), starting from a first width of
        // 1. minWidth tracks the odd-index widths.
        widths[0] = 1;
        int wc = 1;

        i = 1;
        while (i < K * 2 - 2)
        {
            widths[i] = eDist[i - 1] - widths[i - 1];
            widths[i + 1] = eDist[i] - widths[i];

            wc = wc + (widths[i] + widths[i + 1]);
            if (widths[i] < minWidth)
            {
                minWidth = widths[i];
            }
            i = i + 2;
        }
        // The last width takes whatever remains of the total n.
        widths[K * 2 - 1] = n - wc;
        if (widths[K * 2 - 1] < minWidth)
        {
            minWidth = widths[K * 2 - 1];
        }

        // Moving minWidth - 1 from each odd element to the even element before it keeps every
        // adjacent-pair sum. The smallest odd element becomes 1. For example, eDist 4,5 with n =
        // 10 gives 1,3,2,4, and then 3,1,4,2.
        if (minWidth > 1)
        {
            i = 0;
            while (i < K * 2)
            {
                widths[i] = widths[i] + (minWidth - 1);
                widths[i + 1] = widths[i + 1] - (minWidth - 1);
                i = i + 2;
            }
        }
    }

    internal static unsafe void ShrinkWidths(int* eDist, int* widths, int n, int k)
    {
        int i;
        int minWidth = 8;
        // This mirrors ExpandNarrowWidths, but starts from a first width of 8 and tracks the
        // even-index widths. The last, odd width is not tracked.
        widths[0] = 8;
        int wc = 8;

        i = 1;
        while (i < k * 2 - 2)
        {
            widths[i] = eDist[i - 1] - widths[i - 1];
            widths[i + 1] = eDist[i] - widths[i];

            wc = wc + (widths[i] + widths[i + 1]);
            if (widths[i + 1] < minWidth)
            {
                minWidth = widths[i + 1];
            }
            i = i + 2;
        }
        widths[k * 2 - 1] = n - wc;

        // Moving minWidth - 1 from even elements to odd ones makes the smallest even element 1.
        // For example, eDist 10,9 with n = 20 gives 8,2,7,3, and then 2,8,1,9.
        if (minWidth > 1)
        {
            i = 0;
            while (i < k * 2)
            {
                widths[i] = widths[i] - (minWidth - 1);
                widths[i + 1] = widths[i + 1] + (minWidth - 1);
                i = i + 2;
            }
        }
    }

    internal static unsafe int IsCenterRatioValid(void* hBarcode, ushort* runs)
    {
        // Only every other run is used (indices 0, 2, 4, 6). S is the first two of these and tot
        // is all four.
        int S = runs[0] + runs[2];
        int tot = S + runs[4] + runs[6];

        double bs, leftTest, rightTest;
        leftTest = 0.7916666666666666;
        rightTest = 0.8928571428571429;

        // The bounds are 95/120 and 125/140, as in IsEdgeRatioValid. For example, runs
        // 10,_,10,_,2,_,3 give 20/25 = 0.8, which passes.
        bs = (double)S / tot;
        if (leftTest <= bs && bs <= rightTest)
        {
            return 1;
        }
        return 0;
    }

    internal static unsafe void StoreChecksumSegment(void* hBarcode, tagRSS14Barcode* pBarcode, int* e, int cIndex)
    {
        int i, hash, mul;
        hash = 0;
        mul = 1;
        // The starting weight is 4^(cIndex - 1), for example 16 for cIndex 3. It is not reduced
        // modulo 79 first.
        i = 1;
        while (i < cIndex)
        {
            mul = mul * 4;
            i = i + 1;
        }
        i = 0;
        while (i < 8)
        {
            // Each of the 8 elements is weighted, and the weight then becomes weight * 3 mod 79.
            // The result goes into slot cIndex - 1, so cIndex is 1-based.
            hash = hash + e[i] * mul;
            mul = mul * 3;
            mul = mul % 79;
            i = i + 1;
        }
        pBarcode->hashChar[cIndex - 1] = hash;
    }

    internal static unsafe int ValidateChecksum(void* hBarcode, tagRSS14Barcode* pBarcode)
    {
        int c = pBarcode->hashChar[0] + pBarcode->hashChar[1] + pBarcode->hashChar[2] +
            pBarcode->hashChar[3];
        // The sum of the four segment hashes is reduced modulo 79. The values 8 and 72 and above
        // are shifted up by one each. For example, 75 becomes 77, which gives I_1 = 8 and I_2 = 5.
        c = c % 79;
        if (c >= 8)
        {
            c = c + 1;
        }
        if (c >= 72)
        {
            c = c + 1;
        }
        if (pBarcode->I_1 == c / 9 && pBarcode->I_2 == c % 9)
        {
            return 1;
        }
        return 0;
    }

    internal static unsafe void AppendCheckDigit(void* hBarcode, tagRSS14Barcode* pBarcode)
    {
        int checkDigit = 0;
        int i = 0;
        // code[0..12] must be ASCII digits. Even indices weigh 3 and odd indices weigh 1.
        while (i < 13)
        {
            if (i % 2 != 0)
            {
                checkDigit = checkDigit + (pBarcode->code[i] - '0');
            }
            else
            {
                checkDigit = checkDigit + (pBarcode->code[i] - '0') * 3;
            }
            i = i + 1;
        }
        // The second modulo turns 10 into 0. For example, a sum of 47 gives 3 and a sum of 50
        // gives 0. The digit goes in code[13] and a terminator in code[14], so code needs at least
        // 15 bytes.
        checkDigit = 10 - checkDigit % 10;
        checkDigit = checkDigit % 10;
        pBarcode->code[13] = (sbyte)(checkDigit + '0');
        pBarcode->code[14] = 0;
    }

    internal static unsafe void StoreLimitedChecksum(void* hBarcode, tagRSSLimitedBarcode* pBarcode, int* e, int cIndex)
    {
        int i, mul;
        int hash = 0;
        // cIndex 1 starts with weight 1, and any other value starts with 20.
        if (cIndex == 1)
        {
            mul = 1;
        }
        else
        {
            mul = 20;
        }
        i = 0;
        while (i < 14)
        {
            // Each of the 14 elements is weighted, and the weight then becomes weight * 3 mod 89.
            // For example, a start of 20 runs 20, 60, 2, 6, …
            hash = hash + e[i] * mul;
            mul = mul * 3;
            mul = mul % 89;
            i = i + 1;
        }
        pBarcode->hashChar[cIndex - 1] = hash;
    }

    internal static unsafe int IsSegmentWidthValid(void* hBarcode, int iRow, uint iPos, ushort* runs, uint index, uint length,
        uint quiet_size, uint bar_count)
    {
        int i;
        // At least 45 runs must remain after index. The three groups read runs index + 1 through
        // index + 42.
        if (length - index < 14 + 31)
        {
            return 0;
        }

        // eps, ess and esz each sum 14 consecutive runs: offsets 1–14, 15–28 and 29–42.
        int eps = 0;
        i = 1;
        while (i < 15)
        {
            eps = eps + runs[index + i];
            i = i + 1;
        }
        int ess = 0;
        i = 15;
        while (i < 29)
        {
            ess = ess + runs[index + i];
            i = i + 1;
        }
        int esz = 0;
        i = 29;
        while (i < 43)
        {
            esz = esz + runs[index + i];
            i = i + 1;
        }

        int xmin, xmax;
        // ess must fall between eps * 18 / 27.5 and eps * 18 / 24.5, both truncated. For example,
        // eps = 100 allows 65..73. xmax holds the lower bound here.
        xmin = (int)(eps * 18 / 24.5);
        xmax = (int)(eps * 18 / 27.5);
        if (xmax > ess)
        {
            return 0;
        }

        if (xmin < ess)
        {
            return 0;
        }

        // The same window is built from esz, and ess is tested against it again.
        xmin = (int)(esz * 18 / 24.5);
        xmax = (int)(esz * 18 / 27.5);
        if (xmax > ess)
        {
            return 0;
        }
        else if (xmin < ess)
        {
            return 0;
        }

        return 1;
    }

    internal static unsafe void AppendLimitedCheckDigit(void* hBarcode, tagRSSLimitedBarcode* pBarcode)
    {
        int i;
        int checkDigit = 0;
        // This uses the same weighting and terminator as AppendCheckDigit.
        i = 0;
        while (i < 13)
        {
            if (i % 2 != 0)
            {
                checkDigit = checkDigit + (pBarcode->code[i] - '0');
            }
            else
            {
                checkDigit = checkDigit + (pBarcode->code[i] - '0') * 3;
            }
            i = i + 1;
        }
        checkDigit = 10 - checkDigit % 10;
        checkDigit = checkDigit % 10;
        pBarcode->code[13] = (sbyte)(checkDigit + '0');
        pBarcode->code[14] = 0;
    }

    internal static unsafe int IsEdgeRatioValid(void* hBarcode, ushort* runs, int dir)
    {
        // dir is +1 or -1, so the four runs can be read forward or backward from runs[0].
        int element_width = runs[0] + runs[1 * dir];
        int symbol_width = runs[0] + runs[1 * dir] + runs[2 * dir] + runs[3 * dir];

        // Rejects when the first two runs are less than 95/120 or more than 125/140 of the
        // four-run width. Cross-multiplying avoids division.
        if (element_width * 120 < symbol_width * 95)
        {
            return 0;
        }
        if (element_width * 140 > symbol_width * 125)
        {
            return 0;
        }
        return 1;
    }

    internal static unsafe int TestExpandedBit(void* hBarcode, tagRSSExpandedBarcode* pBarcode, int bit)
    {
        // Bits are packed 12 per pattern word, most significant first, starting at pattern[1]. For
        // example, bit 13 maps to pattern[2] with mask 1024.
        int i = bit / 12 + 1;
        int b = (1 << 11) >> (bit % 12);

        // A bit in the word just past the data reads as 0. One further beyond also sets
        // stage_flag.
        if (i == pBarcode->length)
        {
            return 0;
        }
        else if (i > pBarcode->length)
        {
            pBarcode->stage_flag = 1;
            return 0;
        }
        else if ((pBarcode->pattern[i] & b) != 0)
        {
            return 1;
        }
        return 0;
    }

    internal static unsafe int ReadBitField(void* hBarcode, tagRSSExpandedBarcode* pBarcode, int offset, int length)
    {
        int res = 0;

        int bit = offset;
        while (bit < offset + length)
        {
            // Bits are taken most significant first. For example, bits 1,0,1 give 5.
            res = res << 1;
            res = res + TestExpandedBit(hBarcode, pBarcode, bit);
            bit = bit + 1;
        }
        return res;
    }

    internal static unsafe int ComputeExpandedCheckDigit(void* hBarcode, tagRSSExpandedBarcode* pBarcode, int offset, int count)
    {
        int get_c = 0;
        int i = offset;
        while (i < offset + count)
        {
            // Parity uses the absolute index i, not i - offset, so an odd offset puts weight 1 on
            // the first digit.
            if (i % 2 != 0)
            {
                get_c = get_c + (pBarcode->code[i] - '0');
            }
            else
            {
                get_c = get_c + (pBarcode->code[i] - '0') * 3;
            }
            i = i + 1;
        }
        // The result is always 0..9.
        if (get_c % 10 != 0)
        {
            return 10 - get_c % 10;
        }
        else
        {
            return 0;
        }
    }

    internal static unsafe void WriteCheckCharacters(void* hBarcode, tagRSSExpandedBarcode* pBarcode, int offset, sbyte* pc1,
        sbyte* pc2)
    {
        int val;
        int c1, c2;
        // The 7-bit value minus 8 is split into two base-11 digits. For example, 30 gives 22,
        // which yields '2' and '0'.
        val = ReadBitField(hBarcode, pBarcode, offset, 7);
        c1 = (val - 8) / 11;
        c2 = (val - 8) % 11;
        *pc2 = 0;
        *pc1 = 0;
        // A part equal to 10 leaves its output as 0. For example, 127 gives c1 = 10 and c2 = 9, so
        // *pc1 stays 0.
        if (c1 < 10)
        {
            *pc1 = (sbyte)(c1 + '0');
        }

        if (c2 < 10)
        {
            *pc2 = (sbyte)(c2 + '0');
        }
    }

    internal static unsafe int ValidateExpandedChecksum(void* hBarcode, tagRSSExpandedBarcode* pBarcode)
    {
        int c = 0;
        // hashChar[0] is not summed. The total is matched against pattern[0], both taken modulo
        // 211.
        int i = 1;
        while (i < pBarcode->length)
        {
            c = c + pBarcode->hashChar[i];
            i = i + 1;
        }
        if (c % 211 == pBarcode->pattern[0] % 211)
        {
            return 1;
        }

        return 0;
    }

    internal static unsafe int ValidateCode93Checksums(void* hBarcode, sbyte* barcode, int sz)
    {
        int mul = 1;
        int sum = 0;
        // The first check sums symbol values from sz - 3 down to index 1, with weights cycling
        // 1..20. It is compared with the value at sz - 2. Index 0 is never included.
        int i = sz - 3;
        while (i > 0)
        {
            sum = sum + barcode[i] * mul;
            mul = mul + 1;
            if (mul > 20)
            {
                mul = 1;
            }
            i = i - 1;
        }
        if (sum % 47 != barcode[sz - 2])
        {
            return 0;
        }

        mul = 1;
        sum = 0;
        // The second check also covers the first check value at sz - 2, with weights cycling
        // 1..15, and is compared with the last value.
        i = sz - 2;
        while (i > 0)
        {
            sum = sum + barcode[i] * mul;
            mul = mul + 1;
            if (mul > 15)
            {
                mul = 1;
            }
            i = i - 1;
        }
        if (sum % 47 != barcode[sz - 1])
        {
            return 0;
        }
        return 1;
    }

    internal static unsafe int DecodeExtendedCharacter(int ch, int* mode)
    {
        // Mode 43 maps 'A' (65) to 1, and so on. mode holds the previous shift symbol, and every
        // branch clears it.
        if (*mode == 43)
        {
            ch = ch - 64;
        }
        else if (*mode == 44)
        {
            // Mode 44 maps 'A'–'E' to 27–31, 'F'–'J' to ';'–'?', 'K'–'O' to '['–'_', and 'P'–'T'
            // to '{' through 127. Other letters pass unchanged.
            if (ch >= 'A' && ch <= 'E')
            {
                ch = ch - 38;
            }
            else if (ch >= 'F' && ch <= 'J')
            {
                ch = ch - 11;
            }
            else if (ch >= 'K' && ch <= 'O')
            {
                ch = ch + 16;
            }
            else if (ch >= 'P' && ch <= 'T')
            {
                ch = ch + 43;
            }
            else if (ch == 'U')
            {
                ch = '\x0';
            }
            else if (ch == 'V')
            {
                ch = '@';
            }
            else if (ch == 'W')
            {
                ch = '`';
            }
        }
        else if (*mode == 45)
        {
            // Mode 45 maps 'A'–'L' to '!'–',', 'O' to '/' and 'Z' to ':'. Other letters are
            // unchanged.
            if (ch >= 'A' && ch <= 'L')
            {
                ch = ch - 32;
            }
            else if (ch == 'O')
            {
                ch = '/';
            }
            else if (ch == 'Z')
            {
                ch = ':';
            }
        }
        else if (*mode == 46)
        {
            // Mode 46 adds 32, turning upper case into lower case.
            ch = ch + 32;
        }
        *mode = 0;
        // The mode is already reset to 0, so a shift applies to only one character.
        return ch;
    }

    internal static unsafe int ComputeLinearResult(void* hBarcode, taglinearSearch* barInfo)
    {
        // Only the buffer and the two length fields are passed on, and the result of that call is
        // returned.
        return CountCode93Symbols(hBarcode, barInfo->barS, barInfo->barCLen, barInfo->newCodeLen);
    }

    internal static unsafe int CompareLinearEnd(void* hBarcode, taglinearSearch* barInfo)
    {
        // Returns -1 when S_Len is 0 but barS does not start with '/', 1 when S_Len is set and
        // barS starts with '/', and 0 otherwise.
        if (barInfo->S_Len == 0 && barInfo->barS[0] != '/')
        {
            return -1;
        }
        else if (barInfo->S_Len != 0 && barInfo->barS[0] == '/')
        {
            return 1;
        }

        return 0;
    }

    internal static unsafe int SelectLinearCandidate(void* hBarcode, taglinearSearch* barInfo)
    {
        // banhei is tried first. If its checks fail and wwush passes, wwush is copied over it, so
        // the text is always decoded from banhei.
        if (ValidateCode93Checksums(hBarcode, barInfo->banhei, barInfo->S_Len - 1) == 0)
        {
            if (ValidateCode93Checksums(hBarcode, barInfo->wwush, barInfo->S_Len - 1) != 0)
            {
                strcpy(barInfo->banhei, barInfo->wwush);
            }
            else
            {
                return -1;
            }
        }

        // Returns -1 only when neither buffer passes the checks.
        DecodeCode93Text(hBarcode, barInfo->banhei, barInfo->S_Len - 1);
        return 0;
    }

    internal static unsafe char *Utf8ToWide(sbyte* utf8)
    {
        char *ret = null;
        // 65001 is the UTF-8 code page. Passing -1 makes the count include the terminating NUL.
        int length = MultiByteToWideChar(65001, 0, utf8, -1, null, 0);
        // A length of 1 means an empty string, so empty input returns null just like a failed
        // conversion.
        if (length > 1)
        {
            // The buffer is two bytes per UTF-16 unit from malloc, and the caller must free it.
            ret = (char *)malloc((uint)(length * 2));
            if (ret != null)
            {
                MultiByteToWideChar(65001, 0, utf8, -1, ret, length);
            }
        }

        return ret;
    }

    internal static unsafe int _st_open(void* hBarcode, sbyte* filePath, int mode)
    {
        int ret;
        tagST_BARCODE_STATE* st = (tagST_BARCODE_STATE*)hBarcode;
        // With iUTF8 set, the path is treated as UTF-8 and opened through the wide API. Otherwise
        // it goes to open unchanged.
        if (st->iUTF8 != 0)
        {
            char* wcsPath = Utf8ToWide(filePath);
            if (wcsPath == null)
            {
                ret = -1;
            }
            else
            {
                int temp = _wopen(wcsPath, mode, 0);
                // The converted path is freed right after the call, before the handle is returned.
                free(wcsPath);
                ret = temp;
            }
        }
        else
        {
            ret = open(filePath, mode);
        }
        return ret;
    }

    internal static unsafe int _st_fopen_s(void* hBarcode, _iobuf** fp, sbyte* filePath, sbyte* mode)
    {
        int ret;
        tagST_BARCODE_STATE* st = (tagST_BARCODE_STATE*)hBarcode;
        if (st->iUTF8 != 0)
        {
            char* wcsPath = Utf8ToWide(filePath);
            if (wcsPath == null)
            {
                ret = -1;
            }
            else
            {
                // The mode string is converted as well. If that fails, the path buffer is freed
                // before returning -1.
                char* wmode = Utf8ToWide(mode);
                if (wmode == null)
                {
                    free(wcsPath);
                    ret = -1;
                }
                else
                {
                    int temp = _wfopen_s(fp, wcsPath, wmode);
                    free(wcsPath);
                    free(wmode);
                    ret = temp;
                }
            }
        }
        else
        {
            ret = fopen_s(fp, filePath, mode);
        }
        return ret;
    }

    internal static unsafe _iobuf *_st_fopen(void* hBarcode, sbyte* filePath, sbyte* mode)
    {
        _iobuf *fp;
        tagST_BARCODE_STATE* st = (tagST_BARCODE_STATE*)hBarcode;
        // Same conversion and cleanup as _st_fopen_s, but failure is reported as a null stream.
        if (st->iUTF8 != 0)
        {
            char* wcsPath = Utf8ToWide(filePath);
            if (wcsPath == null)
            {
                fp = null;
            }
            else
            {
                char* wmode = Utf8ToWide(mode);
                if (wmode == null)
                {
                    free(wcsPath);
                    fp = null;
                }
                else
                {
                    fp = _wfopen(wcsPath, wmode);
                    free(wcsPath);
                    free(wmode);
                }
            }
        }
        else
        {
            fp = fopen(filePath, mode);
        }
        return fp;
    }

    internal static unsafe int EvaluateQrModule(void* hBarcode, tabqrCode* qr, int x, int y, int dx, int dy, int black)
    {
        // With iQrType set, the single module at (x, y) decides alone.
        if (qr->iQrType != 0)
        {
            return ReadQrModule(hBarcode, qr, x, y);
        }
        else if (black != 0)
        {
            // In black mode, a set module at (x, y) is enough.
            if (ReadQrModule(hBarcode, qr, x, y) != 0)
            {
                return 1;
            }
            if (ReadQrModule(hBarcode, qr, x + dx, y + dy) != 0)
            {
                // Otherwise the next module along (dx, dy) must be set, together with one of the
                // four modules one or two steps to either side across the direction. (dy, -dx) is
                // perpendicular to (dx, dy).
                if (ReadQrModule(hBarcode, qr, x + dy, y - dx) != 0 || ReadQrModule(hBarcode, qr, x - dy, y + dx) != 0 ||
                    ReadQrModule(hBarcode, qr, x + (dy * 2), y - (dx * 2)) != 0 ||
                    ReadQrModule(hBarcode, qr, x - (dy * 2), y + (dx * 2)) != 0)
                {
                    return 1;
                }
            }
            return 0;
        }

        // In the other mode, both (x, y) and the next module along the direction must be set.
        if (ReadQrModule(hBarcode, qr, x, y) != 0 && ReadQrModule(hBarcode, qr, x + dx, y + dy) != 0)
        {
            return 1;
        }
        return 0;
    }

    internal static unsafe int CountModulesInDirection(void* hBarcode, tabqrCode* qr, int x, int y, int dx, int dy)
    {
        int black_cnt = 0;
        tagST_BARCODE_STATE* state = (tagST_BARCODE_STATE*)hBarcode;
        // The start module's value is the reference that the walk compares against.
        int type = ReadQrModule(hBarcode, qr, x, y);
        do
        {
            x += dx;
            y += dy;
            black_cnt++;
        }
        // The walk stops at the image edge or the first module of a different value. The count
        // includes the start, so it is at least 1: from x = 5 with 6 and 7 matching and 8
        // differing, the result is 3.
        while (x >= 0 && y >= 0 && x < state->iSizeHE && y < state->iSizeVE &&
            ReadQrModule(hBarcode, qr, x, y) == type);

        return black_cnt;
    }
}
