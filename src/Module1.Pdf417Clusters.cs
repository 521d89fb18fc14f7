/*
 * Holds three small PDF417 helpers on the shared Module1 partial class, which work on barcode data
 * through raw pointers. GetCodewordCount reads the error-correction level and NC from a barcode
 * struct and maps that pair to a fixed integer, returning -1 for any pair not in its tables.
 * IsValueInRange tests an integer against bounds that may wrap around. _st_pdf417_cluster hands a
 * pointer to one of three cluster routines, chosen by K. The helpers share no state, so they can
 * be called in any order.
 */
using System.Runtime.CompilerServices;

    internal partial class Module1
    {

		/// <summary>
		/// The pointer must be valid and non-null, because EC_LEVEL and NC are read through it with
		/// no check. The result depends only on those two fields: EC_LEVEL 2 with NC 17 gives 10,
		/// while EC_LEVEL 2 with NC 9 gives -1.
		/// </summary>
		internal unsafe static int GetCodewordCount(tagpdf417Barcode* pdf)
		{
			// -1 stays unless a level branch and one of its cases both match, so it marks a pair
			// outside the tables.
			int tst_pdf417_calc_symbol_height = -1;
			// Levels are tested one after another, and any EC_LEVEL other than 1 to 4 falls
			// through every branch and keeps -1.
			if (pdf->EC_LEVEL == 1)
			{
				int kn = pdf->NC;
				// At level 1, three NC values share each result: 11, 14 and 17 give 7, and 20, 24
				// and 28 give 8.
				switch (kn)
				{
                    case 11:
                    case 14:
                    case 17:
                        {
                            tst_pdf417_calc_symbol_height = 7;
                        } break;
                    case 20:
                    case 24:
                    case 28:
                        {
                            tst_pdf417_calc_symbol_height = 8;
                        } break;
				}
			}
			else
			{
				if (pdf->EC_LEVEL == 2)
				{
					int kn = pdf->NC;
					// Only the listed counts match at level 2, so NC 12, for instance, gives -1
					// even though it lies between listed cases.
					switch (kn)
					{
                        case 8:
                            {
                                tst_pdf417_calc_symbol_height = 8;
                            } break;
                        case 11:
                        case 14:
                            {
                                tst_pdf417_calc_symbol_height = 9;
                            } break;
                        case 17:
                            {
                                tst_pdf417_calc_symbol_height = 10;
                            } break;
                        case 20:
                            {
                                tst_pdf417_calc_symbol_height = 11;
                            } break;
                        case 23:
                            {
                                tst_pdf417_calc_symbol_height = 13;
                            } break;
                        case 26:
                            {
                                tst_pdf417_calc_symbol_height = 15;
                            } break;
					}
				}
				else
				{
					// Level 3 and level 4 return the same value for each NC from 6 to 44, and only
					// level 4 also accepts NC 3 and 4.
					if (pdf->EC_LEVEL == 3)
					{
						int kn = pdf->NC;
						// Each listed NC here maps to NC plus 6, so 15 gives 21 and 32 gives 38,
						// yet an unlisted count such as 7 still gives -1.
						switch (kn)
						{
                            case 6:
                                {
                                    tst_pdf417_calc_symbol_height = 12;
                                } break;
                            case 8:
                                {
                                    tst_pdf417_calc_symbol_height = 14;
                                } break;
                            case 10:
                                {
                                    tst_pdf417_calc_symbol_height = 16;
                                } break;
                            case 12:
                                {
                                    tst_pdf417_calc_symbol_height = 18;
                                } break;
                            case 15:
                                {
                                    tst_pdf417_calc_symbol_height = 21;
                                } break;
                            case 20:
                                {
                                    tst_pdf417_calc_symbol_height = 26;
                                } break;
                            case 26:
                                {
                                    tst_pdf417_calc_symbol_height = 32;
                                } break;
                            case 32:
                                {
                                    tst_pdf417_calc_symbol_height = 38;
                                } break;
                            case 38:
                                {
                                    tst_pdf417_calc_symbol_height = 44;
                                } break;
                            case 44:
                                {
                                    tst_pdf417_calc_symbol_height = 50;
                                } break;
						}
					}
					else
					{
						if (pdf->EC_LEVEL == 4)
						{
							int kn = pdf->NC;
							switch (kn)
							{
                                // NC 3 and 4 do not follow the plus-6 pattern of the other cases
                                // and give 4 and 8 instead.
                                case 3:
                                    {
                                        tst_pdf417_calc_symbol_height = 4;
                                    } break;
                                case 4:
                                    {
                                        tst_pdf417_calc_symbol_height = 8;
                                    } break;
                                case 6:
                                    {
                                        tst_pdf417_calc_symbol_height = 12;
                                    } break;
                                case 8:
                                    {
                                        tst_pdf417_calc_symbol_height = 14;
                                    } break;
                                case 10:
                                    {
                                        tst_pdf417_calc_symbol_height = 16;
                                    } break;
                                case 12:
                                    {
                                        tst_pdf417_calc_symbol_height = 18;
                                    } break;
                                case 15:
                                    {
                                        tst_pdf417_calc_symbol_height = 21;
                                    } break;
                                case 20:
                                    {
                                        tst_pdf417_calc_symbol_height = 26;
                                    } break;
                                case 26:
                                    {
                                        tst_pdf417_calc_symbol_height = 32;
                                    } break;
                                case 32:
                                    {
                                        tst_pdf417_calc_symbol_height = 38;
                                    } break;
                                case 38:
                                    {
                                        tst_pdf417_calc_symbol_height = 44;
                                    } break;
                                case 44:
                                    {
                                        tst_pdf417_calc_symbol_height = 50;
                                    } break;
							}
						}
					}
				}
			}
			return tst_pdf417_calc_symbol_height;
		}

		/// <summary>
		/// Returns 1 or 0 rather than bool, with inclusive bounds; when h is not above l the range
		/// wraps, and x passes unless it lies strictly between h and l.
		/// </summary>
		internal static int IsValueInRange(int x, int l, int h)
		{
			int result;
			// Any negative x is accepted before the bounds are looked at, so IsValueInRange(-5, 2,
			// 4) returns 1.
			if (x < 0)
			{
				result = 1;
			}
			else
			{
				// With h above l this is an ordinary inclusive check: l=2, h=4 accepts 2, 3 and 4
				// and rejects 5.
				if (h > l)
				{
					int inRange;
					if (x >= l && x <= h)
					{
						inRange = 1;
					}
					else
					{
						inRange = 0;
					}
					result = inRange;
				}
				else
				{
					int inRange;
					// Here h <= l, so only the gap above h and below l is rejected: with l=10,
					// h=2, x=5 gives 0 while x=1, 10 and 12 give 1. When h equals l the gap is
					// empty, and every non-negative x gives 1.
					if (x > h && x < l)
					{
						inRange = 0;
					}
					else
					{
						inRange = 1;
					}
					result = inRange;
				}
			}
			return result;
		}

        /// <summary>
        /// K picks the routine, and s is passed on unchanged; only K values 0, 3 and 6 are
        /// dispatched.
        /// </summary>
        internal unsafe static int _st_pdf417_cluster(int K, int* s)
        {
            int result;
            int k = K;
            switch (k)
            {
                case 0:
                    {
                        result = _st_pdf417_cluster0(s);
                    } break;
                case 3:
                    {
                        result = _st_pdf417_cluster3(s);
                    } break;
                case 6:
                    {
                        result = _st_pdf417_cluster6(s);
                    } break;
                // Any other K, such as 1, 2 or a negative value, returns -1 without calling a
                // routine or reading s.
                default:
                    {
                        result = -1;
                    } break;
            }
            return result;
        }
    }
