internal partial class Module1
{
	/// <summary>
	/// Looks up one eight-element pattern read from s[0] through s[7] and returns the int paired
	/// with it, or -1 when the pattern is not listed. The lookup is a fixed decision tree of
	/// equality tests: the outer levels test one element each, and each leaf compares the last
	/// three elements together. The caller must pass a pointer to at least eight readable ints.
	/// Nothing here checks s for null or checks its length, and the method neither writes through s
	/// nor keeps it.
	/// </summary>
	internal static unsafe int _st_pdf417_cluster3(int* s)
	{
		// Only holds the value about to be returned. Every path assigns it right before its
		// return, so it never escapes unassigned.
		int result;
		// Top-level split on the first element. The six blocks handle 1 through 6. Any other first
		// value (0, a negative number, or 7 and above) skips all six blocks and reaches the -1 at
		// the end. The blocks are separate ifs rather than else-ifs, but at most one can run
		// because each one tests the same element against a different constant.
		if (*s == 1)
		{
			// Second-level split on s[1] within the s[0] == 1 block. If no leaf below it matches,
			// control falls through to the sibling tests at 820, 1344 and the rest. Those test
			// s[1] against other constants, so they reject at once and the method still ends at
			// -1, without matching a pattern from another branch.
			if (*(s + 1) == 1)
			{
				// With s[0] = s[1] = 1, the next two levels pick s[2] and then s[3]. The leaf
				// groups under them are keyed on s[4]. Going deeper in the tree raises the sum of
				// the elements already fixed, which in turn leaves fewer combinations for s[5..7].
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// In this group the fixed prefix 1+1+1+1+4 adds up to 8, and s[6] is
						// always 1. So the four leaves trade s[5] against s[7], and s[5] + s[7]
						// stays at 8: (2,6), (3,5), (4,4), (5,3). Every pattern in the group
						// therefore totals 17.
						if (*(s + 4) == 4)
						{
							// Trace: the input {1,1,1,1,4,2,1,6} passes the tests at 7, 9, 11, 13
							// and 15, then matches here and returns 44. A single changed element,
							// such as s[7] = 5, fails all four leaves in this group and falls on
							// to the test at 38.
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 44;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 47;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 50;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 52;
								return result;
							}
						}
						// With s[4] = 5 the prefix totals 9 and s[6] is fixed at 2, so s[5] + s[7]
						// = 6. The leaves are (1,5), (2,4), (3,3) and (4,2), returning 54, 57, 59
						// and 61. For example, {1,1,1,1,5,3,2,3} returns 59.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 5)
							{
								result = 54;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 57;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 59;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 61;
								return result;
							}
						}
						// With s[4] = 6 the prefix totals 10 and s[6] = 3, leaving s[5] + s[7] =
						// 4. The three leaves return 62, 64 and 65, so {1,1,1,1,6,2,3,2} returns
						// 64.
						if (*(s + 4) == 6)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 3)
							{
								result = 62;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 64;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 65;
								return result;
							}
						}
					}
					// When s[3] = 2, the first four elements total 5 instead of 4, so each leaf
					// below keeps one unit less for s[5] + s[7] than the matching s[4] group under
					// s[3] = 1.
					if (*(s + 3) == 2)
					{
						// Prefix 1+1+1+2+4 = 9 with s[6] = 1 gives s[5] + s[7] = 7. This group has
						// five leaves, (1,6) through (5,2), returning 102, 105, 108, 110 and 112.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 102;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 105;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 108;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 110;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 112;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 2 leaves s[5] + s[7] = 5. Trace:
						// {1,1,1,2,5,4,2,1} reaches the fourth leaf and returns 118.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 113;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 115;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 117;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 118;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 3 leaves only (1,2) and (2,1) for s[5] and
						// s[7]. These return 119 and 120.
						if (*(s + 4) == 6)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 119;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 120;
								return result;
							}
						}
					}
					// s[3] = 3 branch. Its s[4] groups are 4 and 5, followed by one fully combined
					// single pattern for s[4] = 6.
					if (*(s + 3) == 3)
					{
						// Prefix total 10 with s[6] = 1 gives s[5] + s[7] = 6, over five leaves.
						// Trace: {1,1,1,3,4,5,1,1} matches the last of them and returns 156.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 148;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 151;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 153;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 155;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 156;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 gives s[5] + s[7] = 4. The leaves return
						// 157, 159 and 160, so {1,1,1,3,5,2,2,2} returns 159.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 157;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 159;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 160;
								return result;
							}
						}
						// Where a node has only one pattern below it, the nested ifs are folded
						// into one && chain. It behaves the same as the nested form. Trace:
						// {1,1,1,3,6,1,3,1} (total 17) returns 161. Because && stops at the first
						// false operand, an s[4] that is not 6 is rejected without reading
						// s[5..7].
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 161;
							return result;
						}
					}
					// s[3] = 4 branch, with s[4] groups 4 and 5 below it.
					if (*(s + 3) == 4)
					{
						// Prefix total 11 with s[6] = 1 gives s[5] + s[7] = 5. The four leaves
						// (1,4) through (4,1) return 180, 182, 184 and 185.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 180;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 182;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 184;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 185;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 2 leaves s[5] + s[7] = 3. {1,1,1,4,5,1,2,2}
						// returns 186 and {1,1,1,4,5,2,2,1} returns 187.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 186;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 187;
								return result;
							}
						}
					}
					// s[3] = 5 has only one s[4] value (4) under it, so both tests share one
					// condition. Prefix total 12 with s[6] = 1 gives s[5] + s[7] = 4, and the
					// leaves return 200, 202 and 203.
					if (*(s + 3) == 5 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 200;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 202;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 203;
							return result;
						}
					}
				}
				// With s[2] = 2, the s[4] groups under s[3] = 1 change to 1, 5 and 6. In the s[4]
				// = 1 group, s[6] becomes 6 rather than 1, which shows that s[6] is not tied to
				// one value per level.
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix 1+1+2+1+1 = 6 with s[6] = 6 leaves s[5] + s[7] = 5. Trace:
						// {1,1,2,1,1,1,6,4} returns 267. Swapping in s[5] = 2 and s[7] = 3 returns
						// 270 instead.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 4)
							{
								result = 267;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 6 && *(s + 7) == 3)
							{
								result = 270;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 6 && *(s + 7) == 2)
							{
								result = 273;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 1 gives s[5] + s[7] = 6. Trace:
						// {1,1,2,1,5,1,1,5} adds up to 17 and returns 321. The next leaves step by
						// 3 or 2 (324, 327, 329), so results are not consecutive within a group.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 321;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 324;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 327;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 329;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 leaves s[5] + s[7] = 4. {1,1,2,1,6,3,2,1}
						// returns 337.
						if (*(s + 4) == 6)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 333;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 335;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 337;
								return result;
							}
						}
					}
					// s[3] = 2 under s[2] = 2. As in the branch above it, there are three s[4]
					// groups (1, 5 and 6), each with one unit less left over than its counterpart
					// above.
					if (*(s + 3) == 2)
					{
						// Prefix total 7 with s[6] = 6 gives s[5] + s[7] = 4. The three leaves
						// return 341, 344 and 346. {1,1,2,2,1,2,6,2} returns 344.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 3)
							{
								result = 341;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 6 && *(s + 7) == 2)
							{
								result = 344;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 6 && *(s + 7) == 1)
							{
								result = 346;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 1 gives s[5] + s[7] = 5. Trace:
						// {1,1,2,2,5,4,1,1} returns 387.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 380;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 383;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 385;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 387;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 2 leaves s[5] + s[7] = 3. The two leaves
						// return 389 and 391.
						if (*(s + 4) == 6)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 389;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 391;
								return result;
							}
						}
					}
					// s[3] = 3 under s[2] = 2. Its s[4] groups are 1 and 5, and a single folded
					// pattern covers s[4] = 6.
					if (*(s + 3) == 3)
					{
						// Prefix total 8 with s[6] = 6 leaves s[5] + s[7] = 3. {1,1,2,3,1,1,6,2}
						// returns 394.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 2)
							{
								result = 394;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 6 && *(s + 7) == 1)
							{
								result = 396;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. Trace:
						// {1,1,2,3,5,2,1,2} returns 423.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 421;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 423;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 425;
								return result;
							}
						}
						// Single folded pattern {1,1,2,3,6,1,2,1}, total 17, returning 427.
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 427;
							return result;
						}
					}
					// s[3] = 4 branch. Here the single folded pattern (s[4] = 1) comes before the
					// s[4] = 5 group. The order does not change any result, because the two test
					// different values of s[4].
					if (*(s + 3) == 4)
					{
						// Trace: {1,1,2,4,1,1,6,1} returns 429. If s[4] were 5 instead, this test
						// would fail on its first operand and control would reach the group at
						// 426.
						if (*(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 1)
						{
							result = 429;
							return result;
						}
						// Prefix total 13 with s[6] = 1 leaves s[5] + s[7] = 3. The leaves return
						// 444 and 446.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 444;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 446;
								return result;
							}
						}
					}
				}
				// s[2] = 3 under s[0] = s[1] = 1. The s[3] = 1 branch has s[4] groups 1, 2 and 6.
				if (*(s + 2) == 3)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 7 with s[6] = 5 leaves s[5] + s[7] = 5. The four leaves
						// (1,4) through (4,1) return 549, 552, 555 and 556.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 4)
							{
								result = 549;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 5 && *(s + 7) == 3)
							{
								result = 552;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 5 && *(s + 7) == 2)
							{
								result = 555;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 5 && *(s + 7) == 1)
							{
								result = 556;
								return result;
							}
						}
						// Prefix total 8 with s[6] = 6 leaves s[5] + s[7] = 3. Trace:
						// {1,1,3,1,2,1,6,2} returns 562.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 2)
							{
								result = 562;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 6 && *(s + 7) == 1)
							{
								result = 566;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. {1,1,3,1,6,3,1,1}
						// returns 607.
						if (*(s + 4) == 6)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 602;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 605;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 607;
								return result;
							}
						}
					}
					// s[3] = 2 branch. It holds the s[4] = 1 group, a folded pattern for s[4] = 2,
					// and the s[4] = 6 group.
					if (*(s + 3) == 2)
					{
						// Prefix total 8 with s[6] = 5 leaves s[5] + s[7] = 4. The three leaves
						// return 611, 614 and 615.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 3)
							{
								result = 611;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 5 && *(s + 7) == 2)
							{
								result = 614;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 5 && *(s + 7) == 1)
							{
								result = 615;
								return result;
							}
						}
						// Folded pattern {1,1,3,2,2,1,6,1}, total 17, returning 620.
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 1)
						{
							result = 620;
							return result;
						}
						// Prefix total 13 with s[6] = 1 leaves s[5] + s[7] = 3. {1,1,3,2,6,2,1,1}
						// returns 645.
						if (*(s + 4) == 6)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 643;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 645;
								return result;
							}
						}
					}
					// s[3] = 3 branch. Its s[4] = 1 group has two leaves (647, 648), plus one
					// folded pattern for s[4] = 6.
					if (*(s + 3) == 3)
					{
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 2)
							{
								result = 647;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 5 && *(s + 7) == 1)
							{
								result = 648;
								return result;
							}
						}
						// Trace: {1,1,3,3,6,1,1,1} returns 662. After s[4] = 6, the last three
						// elements must all be 1 for the total to stay at 17.
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 662;
							return result;
						}
					}
					// The whole s[3] = 4 subtree is one pattern, {1,1,3,4,1,1,5,1}, which returns
					// 663.
					if (*(s + 3) == 4 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 1)
					{
						result = 663;
						return result;
					}
				}
				// s[2] = 4 branch. Its s[3] values are 1 through 4, and the leaf groups under it
				// use only s[4] = 1 or 2.
				if (*(s + 2) == 4)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 8 with s[6] = 4 leaves s[5] + s[7] = 5. Trace:
						// {1,1,4,1,1,3,4,2} returns 766.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 4)
							{
								result = 762;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 4 && *(s + 7) == 3)
							{
								result = 764;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 4 && *(s + 7) == 2)
							{
								result = 766;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 4 && *(s + 7) == 1)
							{
								result = 767;
								return result;
							}
						}
						// Prefix total 9 with s[6] = 5 leaves s[5] + s[7] = 3. The leaves return
						// 771 and 773.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 2)
							{
								result = 771;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 5 && *(s + 7) == 1)
							{
								result = 773;
								return result;
							}
						}
					}
					// s[3] = 2 under s[2] = 4. It has the s[4] = 1 group and a folded s[4] = 2
					// pattern.
					if (*(s + 3) == 2)
					{
						// Prefix total 9 with s[6] = 4 leaves s[5] + s[7] = 4. {1,1,4,2,1,2,4,2}
						// returns 794.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 3)
							{
								result = 792;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 4 && *(s + 7) == 2)
							{
								result = 794;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 4 && *(s + 7) == 1)
							{
								result = 795;
								return result;
							}
						}
						// Folded pattern {1,1,4,2,2,1,5,1}, returning 797.
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 1)
						{
							result = 797;
							return result;
						}
					}
					// s[3] = 3 and s[4] = 1 are merged into one condition because s[4] = 1 is the
					// only group here. Prefix total 10 with s[6] = 4 leaves s[5] + s[7] = 3, and
					// the leaves return 798 and 799.
					if (*(s + 3) == 3 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 2)
						{
							result = 798;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 799;
							return result;
						}
					}
					// Single pattern {1,1,4,4,1,1,4,1}, returning 800.
					if (*(s + 3) == 4 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
					{
						result = 800;
						return result;
					}
				}
				// s[2] = 5 branch. It has the same four-way s[3] layout as s[2] = 4, with every
				// s[6] one lower.
				if (*(s + 2) == 5)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 9 with s[6] = 3 leaves s[5] + s[7] = 5. Trace:
						// {1,1,5,1,1,1,3,4} returns 859.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 4)
							{
								result = 859;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 3)
							{
								result = 861;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 863;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 864;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 4 leaves s[5] + s[7] = 3. The leaves return
						// 866 and 868.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 2)
							{
								result = 866;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 4 && *(s + 7) == 1)
							{
								result = 868;
								return result;
							}
						}
					}
					// s[3] = 2 under s[2] = 5.
					if (*(s + 3) == 2)
					{
						// Prefix total 10 with s[6] = 3 leaves s[5] + s[7] = 4. {1,1,5,2,1,3,3,1}
						// returns 872.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 3)
							{
								result = 869;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 871;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 872;
								return result;
							}
						}
						// Folded pattern {1,1,5,2,2,1,4,1}, returning 874.
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 874;
							return result;
						}
					}
					// Merged s[3] = 3, s[4] = 1 node. Prefix total 11 with s[6] = 3 leaves s[5] +
					// s[7] = 3, and the leaves return 875 and 876.
					if (*(s + 3) == 3 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
						{
							result = 875;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 876;
							return result;
						}
					}
					// Single pattern {1,1,5,4,1,1,3,1}, returning 877.
					if (*(s + 3) == 4 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
					{
						result = 877;
						return result;
					}
				}
				// s[2] = 6 branch, the last s[2] value under s[0] = s[1] = 1. It has s[3] values 1
				// through 3.
				if (*(s + 2) == 6)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 2 leaves s[5] + s[7] = 5. Trace:
						// {1,1,6,1,1,4,2,1} returns 905.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 900;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 902;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 904;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 905;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 3 leaves s[5] + s[7] = 3. The leaves return
						// 907 and 909.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 907;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 909;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 11 with s[6] = 2 leaves s[5] + s[7] = 4. {1,1,6,2,1,2,2,2}
						// returns 912.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 910;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 912;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 913;
								return result;
							}
						}
						// Folded pattern {1,1,6,2,2,1,3,1}, returning 915.
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 915;
							return result;
						}
					}
					// Merged s[3] = 3, s[4] = 1 node. Prefix total 12 with s[6] = 2 leaves s[5] +
					// s[7] = 3, giving 916 or 917.
					if (*(s + 3) == 3 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 916;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 917;
							return result;
						}
					}
				}
			}
			// s[1] = 2 under s[0] = 1. The subtree has the same shape as s[1] = 1, but each s[4]
			// group has one unit less to share. For example, the s[2] = s[3] = 1 groups here start
			// at s[4] = 4 with s[5] + s[7] = 7 instead of 8.
			if (*(s + 1) == 2)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 9 with s[6] = 1 leaves s[5] + s[7] = 7. Trace:
						// {1,2,1,1,4,1,1,6} returns 246.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 246;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 249;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 252;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 254;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 256;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 2 leaves s[5] + s[7] = 5. {1,2,1,1,5,3,2,2}
						// returns 261.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 257;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 259;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 261;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 262;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 3 leaves s[5] + s[7] = 3. The leaves return
						// 263 and 264.
						if (*(s + 4) == 6)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 263;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 264;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. The listed leaves
						// are (1,5), (2,4), (4,2) and (5,1), returning 318, 322, 328 and 330. Any
						// other split in this group falls through and the method returns -1.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 318;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 322;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 328;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 330;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 leaves s[5] + s[7] = 4. {1,2,1,2,5,2,2,2}
						// returns 334.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 331;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 334;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 336;
								return result;
							}
						}
						// Folded pattern {1,2,1,2,6,1,3,1}, returning 338.
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 338;
							return result;
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. The listed leaves
						// return 378, 381 and 386.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 378;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 381;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 386;
								return result;
							}
						}
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 388;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 390;
								return result;
							}
						}
					}
					if (*(s + 3) == 4)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. Trace:
						// {1,2,1,4,4,2,1,2} returns 422.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 419;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 422;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 424;
								return result;
							}
						}
						// Folded pattern {1,2,1,4,5,1,2,1}, returning 426.
						if (*(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 426;
							return result;
						}
					}
					// Merged s[3] = 5, s[4] = 4 node. Prefix total 13 with s[6] = 1 leaves s[5] +
					// s[7] = 3, giving 443 or 445.
					if (*(s + 3) == 5 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 443;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 445;
							return result;
						}
					}
				}
				// s[2] = 2 under s[0] = 1, s[1] = 2.
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 7 with s[6] = 6 leaves s[5] + s[7] = 4. Trace:
						// {1,2,2,1,1,3,6,1} returns 502.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 3)
							{
								result = 497;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 6 && *(s + 7) == 2)
							{
								result = 500;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 6 && *(s + 7) == 1)
							{
								result = 502;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. {1,2,2,1,5,2,1,3}
						// returns 539.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 536;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 539;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 541;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 543;
								return result;
							}
						}
						if (*(s + 4) == 6)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 545;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 547;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 8 with s[6] = 6 leaves s[5] + s[7] = 3. The leaves return
						// 559 and 563.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 2)
							{
								result = 559;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 6 && *(s + 7) == 1)
							{
								result = 563;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. {1,2,2,2,5,3,1,1}
						// returns 606.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 600;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 603;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 606;
								return result;
							}
						}
						// Folded pattern {1,2,2,2,6,1,2,1}, returning 609.
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 609;
							return result;
						}
					}
					if (*(s + 3) == 3)
					{
						// Folded pattern {1,2,2,3,1,1,6,1}, returning 617. It is tested before the
						// s[4] = 5 group, but the two cannot both match.
						if (*(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 1)
						{
							result = 617;
							return result;
						}
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 641;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 644;
								return result;
							}
						}
					}
					// Single pattern {1,2,2,4,5,1,1,1}, returning 661.
					if (*(s + 3) == 4 && *(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 661;
						return result;
					}
				}
				// s[2] = 3 branch under s[0] = 1, s[1] = 2.
				if (*(s + 2) == 3)
				{
					if (*(s + 3) == 1)
					{
						if (*(s + 4) == 1)
						{
							// Prefix total 8 with s[6] = 5 leaves s[5] + s[7] = 4. Trace:
							// {1,2,3,1,1,2,5,2} returns 730.
							if (*(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 3)
							{
								result = 727;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 5 && *(s + 7) == 2)
							{
								result = 730;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 5 && *(s + 7) == 1)
							{
								result = 731;
								return result;
							}
						}
						// Folded pattern {1,2,3,1,2,1,6,1}, returning 736.
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 1)
						{
							result = 736;
							return result;
						}
						// Prefix total 13 with s[6] = 1 leaves s[5] + s[7] = 3. The leaves return
						// 759 and 761.
						if (*(s + 4) == 6)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 759;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 761;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 2)
							{
								result = 769;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 5 && *(s + 7) == 1)
							{
								result = 772;
								return result;
							}
						}
						// Folded pattern {1,2,3,2,6,1,1,1}, returning 791.
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 791;
							return result;
						}
					}
					// Single pattern {1,2,3,3,1,1,5,1}, returning 796.
					if (*(s + 3) == 3 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 1)
					{
						result = 796;
						return result;
					}
				}
				// s[2] = 4 branch. Its leaves sit only under s[4] = 1 or 2.
				if (*(s + 2) == 4)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 9 with s[6] = 4 leaves s[5] + s[7] = 4. {1,2,4,1,1,1,4,3}
						// returns 853.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 3)
							{
								result = 853;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 4 && *(s + 7) == 2)
							{
								result = 855;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 4 && *(s + 7) == 1)
							{
								result = 856;
								return result;
							}
						}
						// Folded pattern {1,2,4,1,2,1,5,1}, returning 858.
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 1)
						{
							result = 858;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 1 node. Prefix total 10 with s[6] = 4 leaves s[5] +
					// s[7] = 3, giving 865 or 867.
					if (*(s + 3) == 2 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 2)
						{
							result = 865;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 867;
							return result;
						}
					}
					// Single pattern {1,2,4,3,1,1,4,1}, returning 873.
					if (*(s + 3) == 3 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
					{
						result = 873;
						return result;
					}
				}
				if (*(s + 2) == 5)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 3 leaves s[5] + s[7] = 4. Trace:
						// {1,2,5,1,1,3,3,1} returns 897.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 3)
							{
								result = 894;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 896;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 897;
								return result;
							}
						}
						// Folded pattern {1,2,5,1,2,1,4,1}, returning 899.
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 899;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
						{
							result = 906;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 908;
							return result;
						}
					}
					// Single pattern {1,2,5,3,1,1,3,1}, returning 914.
					if (*(s + 3) == 3 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
					{
						result = 914;
						return result;
					}
				}
				if (*(s + 2) == 6)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 2 leaves s[5] + s[7] = 4. The leaves return
						// 921, 923 and 924.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 921;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 923;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 924;
								return result;
							}
						}
						// Folded pattern {1,2,6,1,2,1,3,1}, returning 926.
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 926;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 1 node. Prefix total 12 with s[6] = 2 leaves s[5] +
					// s[7] = 3. {1,2,6,2,1,2,2,1} returns 928.
					if (*(s + 3) == 2 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 927;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 928;
							return result;
						}
					}
				}
			}
			// s[1] = 3 under s[0] = 1. The s[2] values run from 1 to 5, and the deeper branches
			// narrow more quickly as the prefix grows.
			if (*(s + 1) == 3)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6, spread over five
						// leaves. Trace: {1,3,1,1,4,5,1,1} returns 489.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 481;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 484;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 486;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 488;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 489;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 leaves s[5] + s[7] = 4. {1,3,1,1,5,1,2,3}
						// returns 490.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 490;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 492;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 493;
								return result;
							}
						}
						// Folded pattern {1,3,1,1,6,1,3,1}, returning 494.
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 494;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. The listed leaves
						// return 534, 537 and 542.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 534;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 537;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 542;
								return result;
							}
						}
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 544;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 546;
								return result;
							}
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. {1,3,1,3,4,3,1,1}
						// returns 604.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 598;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 601;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 604;
								return result;
							}
						}
						// Folded pattern {1,3,1,3,5,1,2,1}, returning 608.
						if (*(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 608;
							return result;
						}
					}
					// Merged s[3] = 4, s[4] = 4 node. Prefix total 13 leaves s[5] + s[7] = 3 with
					// s[6] = 1, giving 640 or 642.
					if (*(s + 3) == 4 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 640;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 642;
							return result;
						}
					}
					// Single pattern {1,3,1,5,4,1,1,1}, returning 660.
					if (*(s + 3) == 5 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 660;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 8 with s[6] = 6 leaves s[5] + s[7] = 3. The leaves return
						// 692 and 694.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 2)
							{
								result = 692;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 6 && *(s + 7) == 1)
							{
								result = 694;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. Trace:
						// {1,3,2,1,5,2,1,2} returns 721.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 719;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 721;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 723;
								return result;
							}
						}
						// Folded pattern {1,3,2,1,6,1,2,1}, returning 725.
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 725;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Folded pattern {1,3,2,2,1,1,6,1}, returning 733.
						if (*(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 1)
						{
							result = 733;
							return result;
						}
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 757;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 760;
								return result;
							}
						}
					}
					// Single pattern {1,3,2,3,5,1,1,1}, returning 790.
					if (*(s + 3) == 3 && *(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 790;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					if (*(s + 3) == 1)
					{
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 2)
							{
								result = 837;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 5 && *(s + 7) == 1)
							{
								result = 838;
								return result;
							}
						}
						// Folded pattern {1,3,3,1,6,1,1,1}, returning 852. The s[4] = 1 group just
						// above it returns 837 or 838.
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 852;
							return result;
						}
					}
					// Single pattern {1,3,3,2,1,1,5,1}, returning 857.
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 1)
					{
						result = 857;
						return result;
					}
				}
				if (*(s + 2) == 4)
				{
					// Merged s[3] = 1, s[4] = 1 node. Prefix total 10 with s[6] = 4 leaves s[5] +
					// s[7] = 3, giving 892 or 893.
					if (*(s + 3) == 1 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 2)
						{
							result = 892;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 893;
							return result;
						}
					}
					// Single pattern {1,3,4,2,1,1,4,1}, returning 898.
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
					{
						result = 898;
						return result;
					}
				}
				if (*(s + 2) == 5)
				{
					// Prefix total 11 with s[6] = 3 leaves s[5] + s[7] = 3, giving 919 or 920. The
					// pattern {1,3,5,2,1,1,3,1} just after returns 925.
					if (*(s + 3) == 1 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
						{
							result = 919;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 920;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
					{
						result = 925;
						return result;
					}
				}
			}
			// s[1] = 4 under s[0] = 1. Only s[2] = 1 and s[2] = 2 have nested groups. Values 3 and
			// 4 each map to one full pattern.
			if (*(s + 1) == 4)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. Trace:
						// {1,4,1,1,4,3,1,2} returns 686.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 682;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 684;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 686;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 687;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 2 leaves s[5] + s[7] = 3. The leaves return
						// 688 and 689.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 688;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 689;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. {1,4,1,2,4,2,1,2}
						// returns 720.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 717;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 720;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 722;
								return result;
							}
						}
						// Folded pattern {1,4,1,2,5,1,2,1}, returning 724.
						if (*(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 724;
							return result;
						}
					}
					// Merged s[3] = 3, s[4] = 4 node, giving 756 or 758. The pattern
					// {1,4,1,4,4,1,1,1} after it returns 789.
					if (*(s + 3) == 3 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 756;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 758;
							return result;
						}
					}
					if (*(s + 3) == 4 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 789;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Folded pattern {1,4,2,1,1,1,6,1}, returning 818.
						if (*(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 1)
						{
							result = 818;
							return result;
						}
						// Prefix total 13 with s[6] = 1 leaves s[5] + s[7] = 3. The leaves return
						// 833 and 835.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 833;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 835;
								return result;
							}
						}
					}
					// Single pattern {1,4,2,2,5,1,1,1}, returning 851.
					if (*(s + 3) == 2 && *(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 851;
						return result;
					}
				}
				// A whole s[2] subtree folded into one chain. {1,4,3,1,1,1,5,1} returns 891. The
				// next chain, {1,4,4,1,1,1,4,1}, returns 918.
				if (*(s + 2) == 3 && *(s + 3) == 1 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 1)
				{
					result = 891;
					return result;
				}
				if (*(s + 2) == 4 && *(s + 3) == 1 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
				{
					result = 918;
					return result;
				}
			}
			// s[1] = 5 under s[0] = 1. Most paths here are folded single patterns, because the
			// prefix already adds up to at least 7.
			if (*(s + 1) == 5)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. Trace:
						// {1,5,1,1,4,2,1,2} returns 814.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 812;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 814;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 815;
								return result;
							}
						}
						// Folded pattern {1,5,1,1,5,1,2,1}, returning 816.
						if (*(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 816;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 4 node, giving 832 or 834.
					if (*(s + 3) == 2 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 832;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 834;
							return result;
						}
					}
					// Single pattern {1,5,1,3,4,1,1,1}, returning 850. The chain at 1798,
					// {1,5,2,1,5,1,1,1}, returns 890.
					if (*(s + 3) == 3 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 850;
						return result;
					}
				}
				if (*(s + 2) == 2 && *(s + 3) == 1 && *(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 890;
					return result;
				}
			}
			// s[1] = 6 requires s[2] = 1 in the same test. Prefix 1+6+1 = 8, so the rest of the
			// path has little room left.
			if (*(s + 1) == 6 && *(s + 2) == 1)
			{
				// Prefix total 13 with s[6] = 1 leaves s[5] + s[7] = 3. {1,6,1,1,4,1,1,2} returns
				// 882 and {1,6,1,1,4,2,1,1} returns 883.
				if (*(s + 3) == 1 && *(s + 4) == 4)
				{
					if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
					{
						result = 882;
						return result;
					}
					if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 883;
						return result;
					}
				}
				// Single pattern {1,6,1,2,4,1,1,1}, returning 889. This is the last pattern with
				// s[0] = 1, so a non-match here goes through the remaining s[0] tests, fails each
				// one, and returns -1.
				if (*(s + 3) == 2 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 889;
					return result;
				}
			}
		}
		// Block for s[0] = 2. Its groups are the s[0] = 1 groups shifted by one unit: under s[1] =
		// s[2] = s[3] = 1 they start at s[4] = 3 rather than 4, so the prefix totals match those
		// in the first block.
		if (*s == 2)
		{
			if (*(s + 1) == 1)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix 2+1+1+1+3 = 8 with s[6] = 1 leaves s[5] + s[7] = 8, over leaves
						// (2,6) through (6,2). Trace: {2,1,1,1,3,2,1,6} returns 30.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 30;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 33;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 36;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 38;
								return result;
							}
							if (*(s + 5) == 6 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 40;
								return result;
							}
						}
						// Prefix total 9 with s[6] = 2 leaves s[5] + s[7] = 6, over five leaves.
						// {2,1,1,1,4,5,2,1} returns 53.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 5)
							{
								result = 41;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 45;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 48;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 51;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 53;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 3 leaves s[5] + s[7] = 4. The leaves return
						// 55, 58 and 60.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 3)
							{
								result = 55;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 58;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 60;
								return result;
							}
						}
						// Folded pattern {2,1,1,1,6,1,4,1}, returning 63.
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 63;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 9 with s[6] = 1 leaves s[5] + s[7] = 7. This group has six
						// leaves, (1,6) through (6,1), returning 90 through 101. For example,
						// {2,1,1,2,3,6,1,1} returns 101.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 90;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 93;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 96;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 98;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 100;
								return result;
							}
							if (*(s + 5) == 6 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 101;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 2 leaves s[5] + s[7] = 5. {2,1,1,2,4,3,2,2}
						// returns 109.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 103;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 106;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 109;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 111;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 3 leaves s[5] + s[7] = 3. The leaves return
						// 114 and 116.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 114;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 116;
								return result;
							}
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. Trace:
						// {2,1,1,3,3,4,1,2} returns 146.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 139;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 142;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 144;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 146;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 147;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 leaves s[5] + s[7] = 4. The leaves return
						// 149, 152 and 154.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 149;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 152;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 154;
								return result;
							}
						}
						// Folded pattern {2,1,1,3,5,1,3,1}, returning 158.
						if (*(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 158;
							return result;
						}
					}
					if (*(s + 3) == 4)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. {2,1,1,4,3,2,1,3}
						// returns 176.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 174;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 176;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 178;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 179;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 2 leaves s[5] + s[7] = 3. The leaves return
						// 181 and 183.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 181;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 183;
								return result;
							}
						}
					}
					if (*(s + 3) == 5)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. The leaves return
						// 196, 198 and 199. The folded pattern at 2099, {2,1,1,5,4,1,2,1}, returns
						// 201.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 196;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 198;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 199;
								return result;
							}
						}
						if (*(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 201;
							return result;
						}
					}
					// Merged s[3] = 6, s[4] = 3 node. Prefix total 13 leaves s[5] + s[7] = 3,
					// giving 208 or 209.
					if (*(s + 3) == 6 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 208;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 209;
							return result;
						}
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix 2+1+2+1+4 = 10 with s[6] = 1 leaves s[5] + s[7] = 6. Trace:
						// {2,1,2,1,4,3,1,3} returns 313.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 307;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 310;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 313;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 315;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 317;
								return result;
							}
						}
						// Folded pattern {2,1,2,1,5,2,2,2}, total 17, returning 325. Unlike most
						// folded patterns, its last three elements are not (1,x,1).
						if (*(s + 4) == 5 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 325;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. {2,1,2,2,4,4,1,1}
						// returns 377.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 370;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 373;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 375;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 377;
								return result;
							}
						}
						// Folded pattern {2,1,2,2,5,2,2,1}, returning 384.
						if (*(s + 4) == 5 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 384;
							return result;
						}
					}
					// Merged s[3] = 3, s[4] = 4 node. Prefix total 12 leaves s[5] + s[7] = 4,
					// returning 414, 416 or 418.
					if (*(s + 3) == 3 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 414;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 416;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 418;
							return result;
						}
					}
					// Merged s[3] = 4, s[4] = 4 node, giving 440 or 442. The pattern
					// {2,1,2,5,4,1,1,1} at 2219 returns 453.
					if (*(s + 3) == 4 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 440;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 442;
							return result;
						}
					}
					if (*(s + 3) == 5 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 453;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 8 with s[6] = 6 leaves s[5] + s[7] = 3. The leaves return
						// 550 and 553.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 2)
							{
								result = 550;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 6 && *(s + 7) == 1)
							{
								result = 553;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. Trace:
						// {2,1,3,1,5,2,1,2} returns 595.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 592;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 595;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 597;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Folded pattern {2,1,3,2,1,1,6,1}, returning 612.
						if (*(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 1)
						{
							result = 612;
							return result;
						}
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 637;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 639;
								return result;
							}
						}
					}
					// Single pattern {2,1,3,3,5,1,1,1}, returning 659.
					if (*(s + 3) == 3 && *(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 659;
						return result;
					}
				}
				if (*(s + 2) == 4)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 9 with s[6] = 5 leaves s[5] + s[7] = 3, giving 763 or 765.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 2)
							{
								result = 763;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 5 && *(s + 7) == 1)
							{
								result = 765;
								return result;
							}
						}
						// Folded pattern {2,1,4,1,6,1,1,1}, returning 788. The pattern
						// {2,1,4,2,1,1,5,1} at 2311 returns 793.
						if (*(s + 4) == 6 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 788;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 1)
					{
						result = 793;
						return result;
					}
				}
				if (*(s + 2) == 5)
				{
					// Merged s[3] = 1, s[4] = 1 node. Prefix total 10 with s[6] = 4 gives 860 or
					// 862. The pattern {2,1,5,2,1,1,4,1} at 2332 returns 870.
					if (*(s + 3) == 1 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 2)
						{
							result = 860;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 862;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
					{
						result = 870;
						return result;
					}
				}
				if (*(s + 2) == 6)
				{
					// Prefix total 11 with s[6] = 3 gives 901 or 903. The pattern
					// {2,1,6,2,1,1,3,1} at 2353 returns 911.
					if (*(s + 3) == 1 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
						{
							result = 901;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 903;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
					{
						result = 911;
						return result;
					}
				}
			}
			// s[1] = 2 under s[0] = 2.
			if (*(s + 1) == 2)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix 2+2+1+1+3 = 9 with s[6] = 1 leaves s[5] + s[7] = 7, over six
						// leaves. Trace: {2,2,1,1,3,1,1,6} returns 234.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 234;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 237;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 240;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 242;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 244;
								return result;
							}
							if (*(s + 5) == 6 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 245;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 2 leaves s[5] + s[7] = 5. {2,2,1,1,4,4,2,1}
						// returns 255.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 247;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 250;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 253;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 255;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 3 leaves s[5] + s[7] = 3. The leaves return
						// 258 and 260.
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 258;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 260;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. The listed leaves
						// return 304, 308, 314 and 316.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 304;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 308;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 314;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 316;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 leaves s[5] + s[7] = 4. {2,2,1,2,4,2,2,2}
						// returns 323.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 319;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 323;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 326;
								return result;
							}
						}
						// Folded pattern {2,2,1,2,5,1,3,1}, returning 332.
						if (*(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 332;
							return result;
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. The listed leaves
						// return 368, 371 and 376.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 368;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 371;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 376;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 2 leaves s[5] + s[7] = 3. The leaves return
						// 379 and 382.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 379;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 382;
								return result;
							}
						}
					}
					if (*(s + 3) == 4)
					{
						// Prefix total 12 with s[6] = 1. The listed leaves (1,3) and (3,1) return
						// 412 and 417. The pattern {2,2,1,4,4,1,2,1} at 2534 returns 420.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 412;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 417;
								return result;
							}
						}
						if (*(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 420;
							return result;
						}
					}
					// Merged s[3] = 5, s[4] = 3 node, giving 439 or 441. The pattern
					// {2,2,1,6,3,1,1,1} at 2553 returns 452.
					if (*(s + 3) == 5 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 439;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 441;
							return result;
						}
					}
					if (*(s + 3) == 6 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 452;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. Trace:
						// {2,2,2,1,4,2,1,3} returns 529.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 526;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 529;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 531;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 533;
								return result;
							}
						}
						// Folded pattern {2,2,2,1,5,2,2,1}, returning 540.
						if (*(s + 4) == 5 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 540;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 4 node. Prefix total 12 leaves s[5] + s[7] = 4,
					// returning 590, 593 or 596.
					if (*(s + 3) == 2 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 590;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 593;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 596;
							return result;
						}
					}
					// Merged s[3] = 3, s[4] = 4 node, giving 635 or 638. The pattern
					// {2,2,2,4,4,1,1,1} at 2623 returns 658.
					if (*(s + 3) == 3 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 635;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 638;
							return result;
						}
					}
					if (*(s + 3) == 4 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 658;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					if (*(s + 3) == 1)
					{
						// Folded pattern {2,2,3,1,1,1,6,1}, returning 728. The s[4] = 5 group
						// after it returns 753 or 755.
						if (*(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 6 && *(s + 7) == 1)
						{
							result = 728;
							return result;
						}
						if (*(s + 4) == 5)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 753;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 755;
								return result;
							}
						}
					}
					// Single pattern {2,2,3,2,5,1,1,1}, returning 787.
					if (*(s + 3) == 2 && *(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 787;
						return result;
					}
				}
				// Three folded subtrees in a row, one each for s[2] = 4, 5 and 6.
				// {2,2,4,1,1,1,5,1} returns 854, {2,2,5,1,1,1,4,1} returns 895, and
				// {2,2,6,1,1,1,3,1} returns 922.
				if (*(s + 2) == 4 && *(s + 3) == 1 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 5 && *(s + 7) == 1)
				{
					result = 854;
					return result;
				}
				if (*(s + 2) == 5 && *(s + 3) == 1 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
				{
					result = 895;
					return result;
				}
				if (*(s + 2) == 6 && *(s + 3) == 1 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
				{
					result = 922;
					return result;
				}
			}
			// s[1] = 3 under s[0] = 2.
			if (*(s + 1) == 3)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. Trace:
						// {2,3,1,1,3,2,1,4} returns 475.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 472;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 475;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 477;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 479;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 480;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 leaves s[5] + s[7] = 4. The leaves return
						// 482, 485 and 487.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 482;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 485;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 487;
								return result;
							}
						}
						// Folded pattern {2,3,1,1,5,1,3,1}, returning 491.
						if (*(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 491;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 11 with s[6] = 1. The listed leaves return 524, 527 and
						// 532. The s[4] = 4 group below returns 535 or 538.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 524;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 527;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 532;
								return result;
							}
						}
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 535;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 538;
								return result;
							}
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. {2,3,1,3,3,3,1,1}
						// returns 594.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 588;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 591;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 594;
								return result;
							}
						}
						// Folded pattern {2,3,1,3,4,1,2,1}, returning 599.
						if (*(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 599;
							return result;
						}
					}
					// Merged s[3] = 4, s[4] = 3 node, giving 634 or 636. The pattern
					// {2,3,1,5,3,1,1,1} at 2805 returns 657.
					if (*(s + 3) == 4 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 634;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 636;
							return result;
						}
					}
					if (*(s + 3) == 5 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 657;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					// Merged s[3] = 1, s[4] = 4 node. Prefix total 12 leaves s[5] + s[7] = 4,
					// returning 712, 714 or 716.
					if (*(s + 3) == 1 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 712;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 714;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 716;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 4 node, giving 751 or 754. The pattern
					// {2,3,2,3,4,1,1,1} at 2844 returns 786.
					if (*(s + 3) == 2 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 751;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 754;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 786;
						return result;
					}
				}
				// Folded s[2] = 3 subtree: {2,3,3,1,5,1,1,1} returns 849.
				if (*(s + 2) == 3 && *(s + 3) == 1 && *(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 849;
					return result;
				}
			}
			// s[1] = 4 under s[0] = 2.
			if (*(s + 1) == 4)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. Trace:
						// {2,4,1,1,3,3,1,2} returns 680.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 676;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 678;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 680;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 681;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 2 leaves s[5] + s[7] = 3. The leaves return
						// 683 and 685.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 683;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 685;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. The leaves return
						// 710, 713 and 715.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 710;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 713;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 715;
								return result;
							}
						}
						// Folded pattern {2,4,1,2,4,1,2,1}, returning 718.
						if (*(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 718;
							return result;
						}
					}
					// Merged s[3] = 3, s[4] = 3 node, giving 750 or 752. The pattern
					// {2,4,1,4,3,1,1,1} at 2938 returns 785.
					if (*(s + 3) == 3 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 750;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 752;
							return result;
						}
					}
					if (*(s + 3) == 4 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 785;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					// Merged s[3] = 1, s[4] = 4 node, giving 829 or 831. The pattern
					// {2,4,2,2,4,1,1,1} at 2959 returns 848.
					if (*(s + 3) == 1 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 829;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 831;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 848;
						return result;
					}
				}
			}
			if (*(s + 1) == 5)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. {2,5,1,1,3,2,1,2}
						// returns 810.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 808;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 810;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 811;
								return result;
							}
						}
						// Folded pattern {2,5,1,1,4,1,2,1}, returning 813.
						if (*(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 813;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 3 node, giving 828 or 830. The pattern
					// {2,5,1,3,3,1,1,1} at 3009 returns 847.
					if (*(s + 3) == 2 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 828;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 830;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 847;
						return result;
					}
				}
				// Folded s[2] = 2 subtree: {2,5,2,1,4,1,1,1} returns 888.
				if (*(s + 2) == 2 && *(s + 3) == 1 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 888;
					return result;
				}
			}
			// s[1] = 6 under s[0] = 2 requires s[2] = 1 in the same test.
			if (*(s + 1) == 6 && *(s + 2) == 1)
			{
				// Prefix total 13 with s[6] = 1 leaves s[5] + s[7] = 3, giving 880 or 881. The
				// pattern {2,6,1,2,3,1,1,1} at 3036 returns 887.
				if (*(s + 3) == 1 && *(s + 4) == 3)
				{
					if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
					{
						result = 880;
						return result;
					}
					if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 881;
						return result;
					}
				}
				if (*(s + 3) == 2 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 887;
					return result;
				}
			}
		}
		// Block for s[0] = 3. Under s[1] = s[2] = s[3] = 1 the s[4] groups start at 2, which keeps
		// the prefix totals at the same 8, 9, 10 as the earlier blocks.
		if (*s == 3)
		{
			if (*(s + 1) == 1)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix 3+1+1+1+2 = 8 with s[6] = 1 leaves s[5] + s[7] = 8. Trace:
						// {3,1,1,1,2,2,1,6} returns 16.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 16;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 19;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 22;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 24;
								return result;
							}
							if (*(s + 5) == 6 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 26;
								return result;
							}
						}
						// Prefix total 9 with s[6] = 2 leaves s[5] + s[7] = 6. {3,1,1,1,3,3,2,3}
						// returns 34.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 5)
							{
								result = 27;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 31;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 34;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 37;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 39;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 3 leaves s[5] + s[7] = 4. The leaves return
						// 42, 46 and 49.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 3)
							{
								result = 42;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 46;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 49;
								return result;
							}
						}
						// Folded pattern {3,1,1,1,5,1,4,1}, returning 56.
						if (*(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 56;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 9 with s[6] = 1 leaves s[5] + s[7] = 7, over six leaves.
						// {3,1,1,2,2,6,1,1} returns 89.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 78;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 81;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 84;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 86;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 88;
								return result;
							}
							if (*(s + 5) == 6 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 89;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 2 leaves s[5] + s[7] = 5. The leaves return
						// 91, 94, 97 and 99.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 91;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 94;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 97;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 99;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 3 leaves s[5] + s[7] = 3, giving 104 or 107.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 104;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 107;
								return result;
							}
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. Trace:
						// {3,1,1,3,2,3,1,3} returns 135.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 130;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 133;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 135;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 137;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 138;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 leaves s[5] + s[7] = 4. The leaves return
						// 140, 143 and 145.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 140;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 143;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 145;
								return result;
							}
						}
						// Folded pattern {3,1,1,3,4,1,3,1}, returning 150.
						if (*(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 150;
							return result;
						}
					}
					if (*(s + 3) == 4)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. {3,1,1,4,2,4,1,1}
						// returns 173.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 168;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 170;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 172;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 173;
								return result;
							}
						}
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 175;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 177;
								return result;
							}
						}
					}
					if (*(s + 3) == 5)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4. The leaves return
						// 192, 194 and 195. The folded pattern at 3316 returns 197.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 192;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 194;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 195;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 197;
							return result;
						}
					}
					// Merged s[3] = 6, s[4] = 2 node. Prefix total 13 leaves s[5] + s[7] = 3,
					// giving 206 or 207.
					if (*(s + 3) == 6 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 206;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 207;
							return result;
						}
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. Trace:
						// {3,1,2,1,3,4,1,2} returns 301.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 293;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 296;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 299;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 301;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 303;
								return result;
							}
						}
						// Folded pattern {3,1,2,1,4,2,2,2}, returning 311.
						if (*(s + 4) == 4 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 311;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. The leaves return
						// 360, 363, 365 and 367.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 360;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 363;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 365;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 367;
								return result;
							}
						}
						// Folded pattern {3,1,2,2,4,2,2,1}, returning 374.
						if (*(s + 4) == 4 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 374;
							return result;
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4, returning 407, 409
						// or 411. The folded pattern at 3425 returns 415.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 407;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 409;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 411;
								return result;
							}
						}
						if (*(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 415;
							return result;
						}
					}
					// Merged s[3] = 4, s[4] = 3 node, giving 436 or 438. The pattern
					// {3,1,2,5,3,1,1,1} at 3444 returns 451.
					if (*(s + 3) == 4 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 436;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 438;
							return result;
						}
					}
					if (*(s + 3) == 5 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 451;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					// Merged s[3] = 1, s[4] = 4 node. Prefix total 12 leaves s[5] + s[7] = 4,
					// returning 582, 585 or 587.
					if (*(s + 3) == 1 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 582;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 585;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 587;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 4 node, giving 631 or 633. The pattern
					// {3,1,3,3,4,1,1,1} at 3483 returns 656.
					if (*(s + 3) == 2 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 631;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 633;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 656;
						return result;
					}
				}
				// Folded s[2] = 4 subtree: {3,1,4,1,5,1,1,1} returns 784.
				if (*(s + 2) == 4 && *(s + 3) == 1 && *(s + 4) == 5 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 784;
					return result;
				}
			}
			// s[1] = 2 under s[0] = 3.
			if (*(s + 1) == 2)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 9 with s[6] = 1 leaves s[5] + s[7] = 7, over six leaves.
						// Trace: {3,2,1,1,2,4,1,3} returns 230.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 222;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 225;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 228;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 230;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 232;
								return result;
							}
							if (*(s + 5) == 6 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 233;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 2 leaves s[5] + s[7] = 5. The leaves return
						// 235, 238, 241 and 243.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 235;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 238;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 241;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 243;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 3 gives 248 or 251.
						if (*(s + 4) == 4)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 248;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 251;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 10 with s[6] = 1. The listed leaves return 290, 294, 300
						// and 302.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 290;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 294;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 300;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 302;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 leaves s[5] + s[7] = 4. {3,2,1,2,3,2,2,2}
						// returns 309. The folded pattern at 3614 returns 320.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 305;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 309;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 312;
								return result;
							}
						}
						if (*(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 320;
							return result;
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 11 with s[6] = 1. The listed leaves return 358, 361 and
						// 366. The s[4] = 3 group below returns 369 or 372.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 358;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 361;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 366;
								return result;
							}
						}
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 369;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 372;
								return result;
							}
						}
					}
					if (*(s + 3) == 4)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4, returning 405, 408
						// or 410. The folded pattern at 3674 returns 413.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 405;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 408;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 410;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 413;
							return result;
						}
					}
					// Merged s[3] = 5, s[4] = 2 node, giving 435 or 437. The pattern
					// {3,2,1,6,2,1,1,1} at 3693 returns 450.
					if (*(s + 3) == 5 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 435;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 437;
							return result;
						}
					}
					if (*(s + 3) == 6 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 450;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. Trace:
						// {3,2,2,1,3,3,1,2} returns 521. The folded pattern at 3726 returns 530.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 516;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 519;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 521;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 523;
								return result;
							}
						}
						if (*(s + 4) == 4 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 530;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 3 node, giving 580, 583 or 586. The node at 3750
					// gives 629 or 632, and the pattern at 3763 returns 655.
					if (*(s + 3) == 2 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 580;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 583;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 586;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 629;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 632;
							return result;
						}
					}
					if (*(s + 3) == 4 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 655;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					// Merged s[3] = 1, s[4] = 4 node, giving 747 or 749. The pattern
					// {3,2,3,2,4,1,1,1} at 3784 returns 783.
					if (*(s + 3) == 1 && *(s + 4) == 4)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 747;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 749;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 783;
						return result;
					}
				}
			}
			// s[1] = 3 under s[0] = 3.
			if (*(s + 1) == 3)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. Trace:
						// {3,3,1,1,2,5,1,1} returns 471.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 463;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 466;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 468;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 470;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 471;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 gives 473, 476 or 478. The folded pattern
						// at 3843 returns 483.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 473;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 476;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 478;
								return result;
							}
						}
						if (*(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 483;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 11 with s[6] = 1. The listed leaves return 514, 517 and
						// 522. The s[4] = 3 group below returns 525 or 528.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 514;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 517;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 522;
								return result;
							}
						}
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 525;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 528;
								return result;
							}
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 12 with s[6] = 1 gives 578, 581 or 584. The folded pattern
						// {3,3,1,3,3,1,2,1} at 3903 returns 589.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 578;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 581;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 584;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 589;
							return result;
						}
					}
					// Merged s[3] = 4, s[4] = 2 node, giving 628 or 630. The pattern at 3922
					// returns 654.
					if (*(s + 3) == 4 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 628;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 630;
							return result;
						}
					}
					if (*(s + 3) == 5 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 654;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					// Merged node with prefix total 12. {3,3,2,1,3,2,1,2} returns 707.
					if (*(s + 3) == 1 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 705;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 707;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 709;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 3 node, giving 745 or 748. The pattern at 3961
					// returns 782, and the chain at 3967 returns 846.
					if (*(s + 3) == 2 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 745;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 748;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 782;
						return result;
					}
				}
				if (*(s + 2) == 3 && *(s + 3) == 1 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 846;
					return result;
				}
			}
			// s[1] = 4 under s[0] = 3.
			if (*(s + 1) == 4)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. {3,4,1,1,2,2,1,3}
						// returns 672.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 670;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 672;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 674;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 675;
								return result;
							}
						}
						// Prefix total 12 with s[6] = 2 gives 677 or 679.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 677;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 679;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 12 with s[6] = 1 gives 703, 706 or 708. The folded pattern
						// at 4036 returns 711.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 703;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 706;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 708;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 711;
							return result;
						}
					}
					// Merged s[3] = 3, s[4] = 2 node, giving 744 or 746. The pattern
					// {3,4,1,4,2,1,1,1} at 4055 returns 781.
					if (*(s + 3) == 3 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 744;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 746;
							return result;
						}
					}
					if (*(s + 3) == 4 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 781;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					// Merged s[3] = 1, s[4] = 3 node, giving 825 or 827. The pattern
					// {3,4,2,2,3,1,1,1} at 4076 returns 845.
					if (*(s + 3) == 1 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 825;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 827;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 845;
						return result;
					}
				}
			}
			if (*(s + 1) == 5)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 12 with s[6] = 1 gives 804, 806 or 807. The folded pattern
						// at 4107 returns 809.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 804;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 806;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 807;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 809;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 2 node, giving 824 or 826. The pattern at 4126
					// returns 844, and the chain at 4132 returns 886.
					if (*(s + 3) == 2 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 824;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 826;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 844;
						return result;
					}
				}
				if (*(s + 2) == 2 && *(s + 3) == 1 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 886;
					return result;
				}
			}
			// s[1] = 6 needs s[2] = 1. The merged node at 4140 gives 878 or 879, and the pattern
			// {3,6,1,2,2,1,1,1} at 4153 returns 885.
			if (*(s + 1) == 6 && *(s + 2) == 1)
			{
				if (*(s + 3) == 1 && *(s + 4) == 2)
				{
					if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
					{
						result = 878;
						return result;
					}
					if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 879;
						return result;
					}
				}
				if (*(s + 3) == 2 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 885;
					return result;
				}
			}
		}
		// Block for s[0] = 4. Under s[1] = s[2] = s[3] = 1 the s[4] groups start at 1, which again
		// keeps the prefix totals at 8, 9 and 10.
		if (*s == 4)
		{
			if (*(s + 1) == 1)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix 4+1+1+1+1 = 8 with s[6] = 1 leaves s[5] + s[7] = 8. Trace:
						// {4,1,1,1,1,2,1,6} returns 2.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 2;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 5;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 8;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 10;
								return result;
							}
							if (*(s + 5) == 6 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 12;
								return result;
							}
						}
						// Prefix total 9 with s[6] = 2 leaves s[5] + s[7] = 6. The leaves return
						// 13, 17, 20, 23 and 25.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 5)
							{
								result = 13;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 17;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 20;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 23;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 25;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 3 gives 28, 32 or 35. The folded pattern
						// {4,1,1,1,4,1,4,1} at 4242 returns 43.
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 3)
							{
								result = 28;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 32;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 35;
								return result;
							}
						}
						if (*(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 43;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 9 with s[6] = 1 leaves s[5] + s[7] = 7, over six leaves.
						// {4,1,1,2,1,4,1,3} returns 74.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 66;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 69;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 72;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 74;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 76;
								return result;
							}
							if (*(s + 5) == 6 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 77;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 2 gives 79, 82, 85 or 87. The s[4] = 3 group
						// at 4306 gives 92 or 95.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 79;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 82;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 85;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 87;
								return result;
							}
						}
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 92;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 95;
								return result;
							}
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. {4,1,1,3,1,5,1,1}
						// returns 129.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 121;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 124;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 126;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 128;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 129;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 gives 131, 134 or 136. The folded pattern
						// at 4368 returns 141.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 131;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 134;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 136;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 141;
							return result;
						}
					}
					if (*(s + 3) == 4)
					{
						// Prefix total 11 with s[6] = 1 gives 162, 164, 166 or 167. The s[4] = 2
						// group at 4399 gives 169 or 171.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 162;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 164;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 166;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 167;
								return result;
							}
						}
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 169;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 171;
								return result;
							}
						}
					}
					if (*(s + 3) == 5)
					{
						// Prefix total 12 with s[6] = 1 gives 188, 190 or 191. The pattern at 4433
						// returns 193, and the merged node at 4439 gives 204 or 205.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 188;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 190;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 191;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 193;
							return result;
						}
					}
					if (*(s + 3) == 6 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 204;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 205;
							return result;
						}
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. Trace:
						// {4,1,2,1,2,3,1,3} returns 285. The folded pattern at 4485 returns 297.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 279;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 282;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 285;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 287;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 289;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 297;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 11 with s[6] = 1 gives 350, 353, 355 or 357. The folded
						// pattern {4,1,2,2,3,2,2,1} at 4516 returns 364.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 350;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 353;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 355;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 357;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 364;
							return result;
						}
					}
					// Merged nodes with prefix totals 12 and 13 give 400/402/404 and 432/434. The
					// pattern {4,1,2,5,2,1,1,1} at 4553 returns 449.
					if (*(s + 3) == 3 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 400;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 402;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 404;
							return result;
						}
					}
					if (*(s + 3) == 4 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 432;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 434;
							return result;
						}
					}
					if (*(s + 3) == 5 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 449;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					// Merged node with prefix total 12. {4,1,3,1,3,2,1,2} returns 575. The node at
					// 4579 gives 625 or 627, and the pattern at 4592 returns 653.
					if (*(s + 3) == 1 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 572;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 575;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 577;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 625;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 627;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 653;
						return result;
					}
				}
				// Folded s[2] = 4 subtree: {4,1,4,1,4,1,1,1} returns 780.
				if (*(s + 2) == 4 && *(s + 3) == 1 && *(s + 4) == 4 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 780;
					return result;
				}
			}
			// s[1] = 2 under s[0] = 4.
			if (*(s + 1) == 2)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 9 with s[6] = 1 leaves s[5] + s[7] = 7, over six leaves.
						// Trace: {4,2,1,1,1,5,1,2} returns 220.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 6)
							{
								result = 210;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 213;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 216;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 218;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 220;
								return result;
							}
							if (*(s + 5) == 6 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 221;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 2 gives 223, 226, 229 or 231. The s[4] = 3
						// group gives 236 or 239.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 223;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 226;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 229;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 231;
								return result;
							}
						}
						if (*(s + 4) == 3)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 236;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 239;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 10 with s[6] = 1. The listed leaves return 276, 280, 286
						// and 288.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 276;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 280;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 286;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 288;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 gives 291, 295 or 298. The folded pattern
						// at 4723 returns 306.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 291;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 295;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 298;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 306;
							return result;
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 11 with s[6] = 1. The listed leaves return 348, 351 and
						// 356. The s[4] = 2 group returns 359 or 362.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 348;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 351;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 356;
								return result;
							}
						}
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 359;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 362;
								return result;
							}
						}
					}
					if (*(s + 3) == 4)
					{
						// Prefix total 12 with s[6] = 1. The listed leaves return 398 and 403. The
						// pattern at 4778 returns 406.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 398;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 403;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 406;
							return result;
						}
					}
					// Merged s[3] = 5, s[4] = 1 node, giving 431 or 433. The pattern
					// {4,2,1,6,1,1,1,1} at 4797 returns 448.
					if (*(s + 3) == 5 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 431;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 433;
							return result;
						}
					}
					if (*(s + 3) == 6 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 448;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 1. {4,2,2,1,2,3,1,2} returns 511. The folded
						// pattern at 4830 returns 520.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 506;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 509;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 511;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 513;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 520;
							return result;
						}
					}
					// Merged s[3] = 2, s[4] = 2 node. The listed leaves return 570 and 576. The
					// node at 4849 gives 623 or 626, and the pattern at 4862 returns 652.
					if (*(s + 3) == 2 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 570;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 576;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 623;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 626;
							return result;
						}
					}
					if (*(s + 3) == 4 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 652;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					// Merged node giving 741 or 743. The pattern {4,2,3,2,3,1,1,1} at 4883 returns
					// 779.
					if (*(s + 3) == 1 && *(s + 4) == 3)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 741;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 743;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 779;
						return result;
					}
				}
			}
			// s[1] = 3 under s[0] = 4.
			if (*(s + 1) == 3)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. Trace:
						// {4,3,1,1,1,4,1,2} returns 461.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 454;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 457;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 459;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 461;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 462;
								return result;
							}
						}
						// Prefix total 11 with s[6] = 2 gives 464, 467 or 469. The folded pattern
						// at 4942 returns 474.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 464;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 467;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 469;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 474;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 11 with s[6] = 1. The listed leaves return 504, 507 and
						// 512. The s[4] = 2 group gives 515 or 518.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 504;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 507;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 512;
								return result;
							}
						}
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 515;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 518;
								return result;
							}
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 12 with s[6] = 1 gives 568, 571 or 574. The pattern at 5002
						// returns 579.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 568;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 571;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 574;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 579;
							return result;
						}
					}
					// Merged s[3] = 4, s[4] = 1 node, giving 622 or 624. The pattern
					// {4,3,1,5,1,1,1,1} at 5021 returns 651.
					if (*(s + 3) == 4 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 622;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 624;
							return result;
						}
					}
					if (*(s + 3) == 5 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 651;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					// Merged node with prefix total 12 gives 698, 700 or 702. The node at 5047
					// gives 739 or 742, and the pattern at 5060 returns 778.
					if (*(s + 3) == 1 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 698;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 700;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 702;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 739;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 742;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 778;
						return result;
					}
				}
				// Folded s[2] = 3 subtree: {4,3,3,1,3,1,1,1} returns 843.
				if (*(s + 2) == 3 && *(s + 3) == 1 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 843;
					return result;
				}
			}
			if (*(s + 1) == 4)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 1 leaves s[5] + s[7] = 5. {4,4,1,1,1,3,1,2}
						// returns 668. The s[4] = 2 group gives 671 or 673.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 664;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 666;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 668;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 669;
								return result;
							}
						}
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 671;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 673;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 12 with s[6] = 1 gives 696, 699 or 701. The folded pattern
						// at 5135 returns 704.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 696;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 699;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 701;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 704;
							return result;
						}
					}
					// Merged s[3] = 3, s[4] = 1 node, giving 738 or 740. The pattern
					// {4,4,1,4,1,1,1,1} at 5154 returns 777.
					if (*(s + 3) == 3 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 738;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 740;
							return result;
						}
					}
					if (*(s + 3) == 4 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 777;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					// Merged node giving 821 or 823. The pattern {4,4,2,2,2,1,1,1} at 5175 returns
					// 842.
					if (*(s + 3) == 1 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 821;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 823;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 842;
						return result;
					}
				}
			}
			if (*(s + 1) == 5)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 12 with s[6] = 1 leaves s[5] + s[7] = 4, giving 801, 802 or
						// 803. The folded pattern at 5206 returns 805.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 801;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 802;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 803;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 805;
							return result;
						}
					}
					// Merged node giving 820 or 822. The pattern at 5225 returns 841, and the
					// chain {4,5,2,1,2,1,1,1} at 5231 returns 884.
					if (*(s + 3) == 2 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 820;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 822;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 841;
						return result;
					}
				}
				if (*(s + 2) == 2 && *(s + 3) == 1 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 884;
					return result;
				}
			}
		}
		// Block for s[0] = 5. Its first group has prefix total 9, and that group holds the only
		// leaf returning 0. Callers must therefore test the result against -1, not treat 0 as "no
		// match".
		if (*s == 5)
		{
			if (*(s + 1) == 1)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix 5+1+1+1+1 = 9 with s[6] = 2 leaves s[5] + s[7] = 6. Trace:
						// {5,1,1,1,1,1,2,5} returns 0, and {5,1,1,1,1,4,2,2} returns 9.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 5)
							{
								result = 0;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 3;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 6;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 9;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 11;
								return result;
							}
						}
						// Prefix total 10 with s[6] = 3 gives 14, 18 or 21. The folded pattern
						// {5,1,1,1,3,1,4,1} at 5292 returns 29.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 3)
							{
								result = 14;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 18;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 21;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 29;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 10 with s[6] = 2 leaves s[5] + s[7] = 5. {5,1,1,2,1,3,2,2}
						// returns 73. The s[4] = 2 group gives 80 or 83.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 67;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 70;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 73;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 75;
								return result;
							}
						}
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 80;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 83;
								return result;
							}
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 11 with s[6] = 2 gives 122, 125 or 127. The pattern at 5357
						// returns 132.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 122;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 125;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 127;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 132;
							return result;
						}
					}
					// Merged s[3] = 4, s[4] = 1 node, giving 163 or 165. The pattern
					// {5,1,1,5,1,1,2,1} at 5376 returns 189.
					if (*(s + 3) == 4 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 163;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 165;
							return result;
						}
					}
					if (*(s + 3) == 5 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
					{
						result = 189;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 1 leaves s[5] + s[7] = 6. Trace:
						// {5,1,2,1,1,4,1,2} returns 274. The folded pattern at 5414 returns 283.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 5)
							{
								result = 265;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 268;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 271;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 274;
								return result;
							}
							if (*(s + 5) == 5 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 275;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 283;
							return result;
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 11 with s[6] = 1 gives 339, 342, 345 or 347. The folded
						// pattern at 5445 returns 354.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 339;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 342;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 345;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 347;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 354;
							return result;
						}
					}
					if (*(s + 3) == 3)
					{
						// Prefix total 12 with s[6] = 1 gives 392, 395 or 397. The pattern at 5471
						// returns 401.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 392;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 395;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 397;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 401;
							return result;
						}
					}
					// Merged node giving 428 or 430. The pattern {5,1,2,5,1,1,1,1} at 5490 returns
					// 447.
					if (*(s + 3) == 4 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 428;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 430;
							return result;
						}
					}
					if (*(s + 3) == 5 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 447;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 12 with s[6] = 1 gives 560, 564 or 567. The folded pattern
						// at 5518 returns 573.
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 560;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 564;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 567;
								return result;
							}
						}
						if (*(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 573;
							return result;
						}
					}
					// Merged node giving 618 or 621. The pattern at 5537 returns 650, and the
					// chain {5,1,4,1,3,1,1,1} at 5543 returns 776.
					if (*(s + 3) == 2 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 618;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 621;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 650;
						return result;
					}
				}
				if (*(s + 2) == 4 && *(s + 3) == 1 && *(s + 4) == 3 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 776;
					return result;
				}
			}
			if (*(s + 1) == 2)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 2 leaves s[5] + s[7] = 5. {5,2,1,1,1,2,2,3}
						// returns 214. The s[4] = 2 group gives 224 or 227.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 4)
							{
								result = 211;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 214;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 217;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 219;
								return result;
							}
						}
						if (*(s + 4) == 2)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 224;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 227;
								return result;
							}
						}
					}
					if (*(s + 3) == 2)
					{
						// Prefix total 11 with s[6] = 2. The listed leaves return 277 and 284. The
						// pattern at 5607 returns 292.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 277;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 284;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 292;
							return result;
						}
					}
					// Merged node giving 349 or 352. The pattern {5,2,1,4,1,1,2,1} at 5626 returns
					// 399.
					if (*(s + 3) == 3 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 349;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 352;
							return result;
						}
					}
					if (*(s + 3) == 4 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
					{
						result = 399;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 1 gives 495, 498, 501 or 503. The pattern at
						// 5659 returns 510.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 4)
							{
								result = 495;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 498;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 501;
								return result;
							}
							if (*(s + 5) == 4 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 503;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 510;
							return result;
						}
					}
					// Merged node. The listed leaves return 557 and 565. The node at 5678 gives
					// 616 or 619, and the pattern at 5691 returns 649.
					if (*(s + 3) == 2 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 557;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 565;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 616;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 619;
							return result;
						}
					}
					if (*(s + 3) == 4 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 649;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					// Merged node giving 734 or 737. The pattern {5,2,3,2,2,1,1,1} at 5712 returns
					// 775.
					if (*(s + 3) == 1 && *(s + 4) == 2)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 734;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 737;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 775;
						return result;
					}
				}
			}
			if (*(s + 1) == 3)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 2 gives 455, 458 or 460. The folded pattern
						// at 5743 returns 465.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 455;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 458;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 460;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 465;
							return result;
						}
					}
					// Merged node giving 505 or 508. The pattern at 5762 returns 569.
					if (*(s + 3) == 2 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 505;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 508;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
					{
						result = 569;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					// Merged node with prefix total 12 gives 690, 693 or 695. The node at 5788
					// gives 732 or 735. The patterns at 5801 and 5807 return 774 and 840.
					if (*(s + 3) == 1 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
						{
							result = 690;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 693;
							return result;
						}
						if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 695;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 732;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 735;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 774;
						return result;
					}
				}
				if (*(s + 2) == 3 && *(s + 3) == 1 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 840;
					return result;
				}
			}
			if (*(s + 1) == 4)
			{
				if (*(s + 2) == 1)
				{
					// Prefix total 12 with s[6] = 2 gives 665 or 667. The pattern
					// {5,4,1,2,1,1,2,1} at 5830 returns 697.
					if (*(s + 3) == 1 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 665;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 667;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
					{
						result = 697;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					// Merged node giving 817 or 819. The pattern {5,4,2,2,1,1,1,1} at 5851 returns
					// 839.
					if (*(s + 3) == 1 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 817;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 819;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 839;
						return result;
					}
				}
			}
		}
		// Block for s[0] = 6, the last one the tree checks. Its first group has prefix 6+1+1+1+1 =
		// 10.
		if (*s == 6)
		{
			if (*(s + 1) == 1)
			{
				if (*(s + 2) == 1)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 10 with s[6] = 3 leaves s[5] + s[7] = 4. Trace:
						// {6,1,1,1,1,1,3,3} returns 1. The folded pattern at 5885 returns 15.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 3)
							{
								result = 1;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 2)
							{
								result = 4;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 3 && *(s + 7) == 1)
							{
								result = 7;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 4 && *(s + 7) == 1)
						{
							result = 15;
							return result;
						}
					}
					// Merged node giving 68 or 71. The pattern {6,1,1,3,1,1,3,1} at 5904 returns
					// 123.
					if (*(s + 3) == 2 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
						{
							result = 68;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 71;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
					{
						result = 123;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 11 with s[6] = 2 gives 266, 269 or 272. The pattern at 5932
						// returns 281.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 3)
							{
								result = 266;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 2)
							{
								result = 269;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 2 && *(s + 7) == 1)
							{
								result = 272;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 281;
							return result;
						}
					}
					// Merged node giving 340 or 343. The pattern at 5951 returns 393.
					if (*(s + 3) == 2 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 340;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 343;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
					{
						result = 393;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					if (*(s + 3) == 1)
					{
						// Prefix total 12 with s[6] = 1 gives 548, 551 or 554. The pattern at 5979
						// returns 561.
						if (*(s + 4) == 1)
						{
							if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 3)
							{
								result = 548;
								return result;
							}
							if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 2)
							{
								result = 551;
								return result;
							}
							if (*(s + 5) == 3 && *(s + 6) == 1 && *(s + 7) == 1)
							{
								result = 554;
								return result;
							}
						}
						if (*(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 561;
							return result;
						}
					}
					// Merged node giving 610 or 613. The pattern at 5998 returns 646, and the
					// chain {6,1,4,1,2,1,1,1} at 6004 returns 770.
					if (*(s + 3) == 2 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 610;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 613;
							return result;
						}
					}
					if (*(s + 3) == 3 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 646;
						return result;
					}
				}
				if (*(s + 2) == 4 && *(s + 3) == 1 && *(s + 4) == 2 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 770;
					return result;
				}
			}
			if (*(s + 1) == 2)
			{
				if (*(s + 2) == 1)
				{
					// Merged node with prefix total 11, giving 212 or 215. The pattern at 6027
					// returns 278.
					if (*(s + 3) == 1 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 2)
						{
							result = 212;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 3 && *(s + 7) == 1)
						{
							result = 215;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
					{
						result = 278;
						return result;
					}
				}
				if (*(s + 2) == 2)
				{
					// Merged node giving 496 or 499. The pattern at 6048 returns 558.
					if (*(s + 3) == 1 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 2)
						{
							result = 496;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 2 && *(s + 7) == 1)
						{
							result = 499;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
					{
						result = 558;
						return result;
					}
				}
				if (*(s + 2) == 3)
				{
					// Merged node giving 726 or 729. The pattern {6,2,3,2,1,1,1,1} at 6069 returns
					// 768.
					if (*(s + 3) == 1 && *(s + 4) == 1)
					{
						if (*(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 2)
						{
							result = 726;
							return result;
						}
						if (*(s + 5) == 2 && *(s + 6) == 1 && *(s + 7) == 1)
						{
							result = 729;
							return result;
						}
					}
					if (*(s + 3) == 2 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
					{
						result = 768;
						return result;
					}
				}
			}
			// Three full-pattern chains under s[1] = 3, tested one after another:
			// {6,3,1,1,1,1,3,1} returns 456, {6,3,2,1,1,1,2,1} returns 691, and {6,3,3,1,1,1,1,1}
			// returns 836.
			if (*(s + 1) == 3)
			{
				if (*(s + 2) == 1 && *(s + 3) == 1 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 3 && *(s + 7) == 1)
				{
					result = 456;
					return result;
				}
				if (*(s + 2) == 2 && *(s + 3) == 1 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 2 && *(s + 7) == 1)
				{
					result = 691;
					return result;
				}
				if (*(s + 2) == 3 && *(s + 3) == 1 && *(s + 4) == 1 && *(s + 5) == 1 && *(s + 6) == 1 && *(s + 7) == 1)
				{
					result = 836;
					return result;
				}
			}
		}
		// Reached when no pattern matched, including any s[0] outside 1 to 6. The value -1 marks
		// "no match" because 0 is itself a real result (see 5250).
		result = -1;
		return result;
	}
}
