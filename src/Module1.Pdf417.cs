using System.Collections.Generic;
using System.Text;

internal partial class Module1
{
    // The first 16 of the 17 modules (1 bar) of the cluster 0 codewords 0-928 (ISO/IEC 15438,
    // the codeword table); the 17th is a space.
    private static readonly ushort[] pdf417Cluster0 =
    {
        0xEAE0, 0xF578, 0xFABE, 0xEA70, 0xF53C, 0xFA9F, 0xD460, 0xEA38, 0xD430, 0xA820, 0xD418, 0xA810, 0xD6E0, 0xEB78, 0xF5BE, 0xD670,
        0xEB3C, 0xF59F, 0xAC60, 0xD638, 0xAC30, 0xAEE0, 0xD778, 0xEBBE, 0xAE70, 0xD73C, 0xEB9F, 0xAE38, 0xD71E, 0xAF78, 0xD7BE, 0xAF3C,
        0xD79F, 0xAFBE, 0xFAFD, 0xE970, 0xF4BC, 0xFA5F, 0xD260, 0xE938, 0xF49E, 0xD230, 0xE91C, 0xA420, 0xD218, 0xE90E, 0xA410, 0xD20C,
        0xA408, 0xD370, 0xE9BC, 0xF4DF, 0xA660, 0xD338, 0xE99E, 0xA630, 0xD31C, 0xE98F, 0xA618, 0xD30E, 0xA770, 0xD3BC, 0xE9DF, 0xA738,
        0xD39E, 0xA71C, 0xD38F, 0xA7BC, 0xD3DF, 0xA79E, 0xA78F, 0xD160, 0xE8B8, 0xF45E, 0xD130, 0xE89C, 0xF44F, 0xA220, 0xD118, 0xE88E,
        0xA210, 0xD10C, 0xA208, 0xA204, 0xA360, 0xD1B8, 0xE8DE, 0xA330, 0xD19C, 0xE8CF, 0xA318, 0xD18E, 0xA30C, 0xA306, 0xA3B8, 0xD1DE,
        0xA39C, 0xD1CF, 0xA38E, 0xA3DE, 0xD0B0, 0xE85C, 0xF42F, 0xA120, 0xD098, 0xE84E, 0xA110, 0xD08C, 0xE847, 0xA108, 0xD086, 0xA104,
        0xD083, 0xA1B0, 0xD0DC, 0xE86F, 0xA198, 0xD0CE, 0xA18C, 0xD0C7, 0xA186, 0xA183, 0xD0EF, 0xA1C7, 0xA0A0, 0xD058, 0xE82E, 0xA090,
        0xD04C, 0xE827, 0xA088, 0xD046, 0xA084, 0xD043, 0xA082, 0xA0D8, 0xA0CC, 0xA0C6, 0xA050, 0xE817, 0xD026, 0xD023, 0xA041, 0xE570,
        0xF2BC, 0xF95F, 0xCA60, 0xE538, 0xF29E, 0xCA30, 0xE51C, 0xF28F, 0x9420, 0xCA18, 0x9410, 0xCB70, 0xE5BC, 0xF2DF, 0x9660, 0xCB38,
        0xE59E, 0x9630, 0xCB1C, 0x9618, 0x960C, 0x9770, 0xCBBC, 0xE5DF, 0x9738, 0xCB9E, 0x971C, 0x970E, 0x97BC, 0xCBDF, 0x979E, 0x97DF,
        0xED60, 0xF6B8, 0xFB5E, 0xED30, 0xF69C, 0xFB4F, 0xDA20, 0xED18, 0xF68E, 0xDA10, 0xED0C, 0xF687, 0xDA08, 0xED06, 0xC960, 0xE4B8,
        0xF25E, 0xDB60, 0xC930, 0xE49C, 0xF24F, 0xDB30, 0xED9C, 0xF6CF, 0xB620, 0x9210, 0xC90C, 0xE487, 0xB610, 0xDB0C, 0xB608, 0x9360,
        0xC9B8, 0xE4DE, 0xB760, 0x9330, 0xC99C, 0xE4CF, 0xB730, 0xDB9C, 0xEDCF, 0xB718, 0x930C, 0xB70C, 0x93B8, 0xC9DE, 0xB7B8, 0x939C,
        0xC9CF, 0xB79C, 0xDBCF, 0xB78E, 0x93DE, 0xB7DE, 0x93CF, 0xB7CF, 0xECB0, 0xF65C, 0xFB2F, 0xD920, 0xEC98, 0xF64E, 0xD910, 0xEC8C,
        0xF647, 0xD908, 0xEC86, 0xD904, 0xD902, 0xC8B0, 0xE45C, 0xF22F, 0xD9B0, 0xC898, 0xE44E, 0xB320, 0x9110, 0xECCE, 0xE447, 0xB310,
        0x9108, 0xC886, 0xB308, 0xD986, 0xC883, 0x9102, 0x91B0, 0xC8DC, 0xE46F, 0xB3B0, 0x9198, 0xC8CE, 0xB398, 0xD9CE, 0xC8C7, 0xB38C,
        0x9186, 0x9183, 0x91DC, 0xC8EF, 0xB3DC, 0x91CE, 0xB3CE, 0x91C7, 0xB3C7, 0xB3EF, 0xD8A0, 0xEC58, 0xF62E, 0xD890, 0xEC4C, 0xF627,
        0xD888, 0xEC46, 0xD884, 0xEC43, 0xD882, 0xD881, 0x90A0, 0xC858, 0xE42E, 0xB1A0, 0x9090, 0xC84C, 0xE427, 0xB190, 0xD8CC, 0xEC67,
        0xB188, 0x9084, 0xC843, 0xB184, 0xD8C3, 0xB182, 0x90D8, 0xC86E, 0xB1D8, 0x90CC, 0xC867, 0xB1CC, 0xD8E7, 0xB1C6, 0x90C3, 0xB1C3,
        0xB1EE, 0xB1E7, 0xD850, 0xEC2C, 0xF617, 0xD848, 0xEC26, 0xD844, 0xEC23, 0xD842, 0xD841, 0x9050, 0xC82C, 0xE417, 0xB0D0, 0x9048,
        0xC826, 0xB0C8, 0xD866, 0xC823, 0xB0C4, 0x9042, 0xB0C2, 0x9041, 0x906C, 0xB0EC, 0xB0E6, 0xB0E3, 0xEC16, 0xEC13, 0xD821, 0xC816,
        0x9024, 0xB064, 0xB062, 0xB061, 0xC560, 0xE2B8, 0xF15E, 0xC530, 0xE29C, 0x8A20, 0xC518, 0xE28E, 0x8A10, 0xC50C, 0x8A08, 0x8A04,
        0x8B60, 0xC5B8, 0xE2DE, 0x8B30, 0xC59C, 0xE2CF, 0x8B18, 0xC58E, 0x8B0C, 0x8B06, 0x8BB8, 0xC5DE, 0x8B9C, 0xC5CF, 0x8B8E, 0x8BDE,
        0x8BCF, 0xE6B0, 0xF35C, 0xF9AF, 0xCD20, 0xE698, 0xF34E, 0xCD10, 0xE68C, 0xF347, 0xCD08, 0xE686, 0xCD04, 0xE683, 0xC4B0, 0xE25C,
        0xF12F, 0xCDB0, 0xC498, 0xE24E, 0x9B20, 0x8910, 0xE6CE, 0xE247, 0x9B10, 0xCD8C, 0xC486, 0x9B08, 0x8904, 0x9B04, 0x89B0, 0xC4DC,
        0xE26F, 0x9BB0, 0x8998, 0xE6EF, 0x9B98, 0xCDCE, 0xC4C7, 0x9B8C, 0x8986, 0x9B86, 0x89DC, 0xC4EF, 0x9BDC, 0x89CE, 0x9BCE, 0x89C7,
        0x89EF, 0x9BEF, 0xEEA0, 0xF758, 0xFBAE, 0xEE90, 0xF74C, 0xFBA7, 0xEE88, 0xF746, 0xEE84, 0xF743, 0xEE82, 0xCCA0, 0xE658, 0xF32E,
        0xDDA0, 0xCC90, 0xF76E, 0xF327, 0xDD90, 0xEECC, 0xF767, 0xDD88, 0xCC84, 0xE643, 0xDD84, 0xEEC3, 0xCC81, 0x88A0, 0xC458, 0xE22E,
        0x99A0, 0x8890, 0xC44C, 0xE227, 0xBBA0, 0x9990, 0xCCCC, 0xE667, 0xBB90, 0xDDCC, 0xEEE7, 0xC443, 0xBB88, 0x9984, 0xCCC3, 0xBB84,
        0x8881, 0x88D8, 0xC46E, 0x99D8, 0x88CC, 0xC467, 0xBBD8, 0x99CC, 0xCCE7, 0xBBCC, 0xDDE7, 0x88C3, 0x99C3, 0x88EE, 0x99EE, 0x88E7,
        0xBBEE, 0x99E7, 0xEE50, 0xF72C, 0xFB97, 0xEE48, 0xF726, 0xEE44, 0xF723, 0xEE42, 0xEE41, 0xCC50, 0xE62C, 0xF317, 0xDCD0, 0xCC48,
        0xF737, 0xDCC8, 0xEE66, 0xE623, 0xDCC4, 0xCC42, 0xDCC2, 0xCC41, 0xDCC1, 0x8850, 0xC42C, 0xE217, 0x98D0, 0x8848, 0xC426, 0xB9D0,
        0x98C8, 0xCC66, 0xC423, 0xB9C8, 0xDCE6, 0x8842, 0xB9C4, 0x98C2, 0x8841, 0x98C1, 0x886C, 0xC437, 0x98EC, 0x8866, 0xB9EC, 0x98E6,
        0x8863, 0xB9E6, 0x98E3, 0x8877, 0xB9F7, 0xEE28, 0xF716, 0xEE24, 0xF713, 0xEE22, 0xEE21, 0xCC28, 0xE616, 0xDC68, 0xCC24, 0xE613,
        0xDC64, 0xEE33, 0xDC62, 0xCC21, 0xDC61, 0x8828, 0xC416, 0x9868, 0x8824, 0xC413, 0xB8E8, 0x9864, 0xCC33, 0xB8E4, 0xDC73, 0x8821,
        0xB8E2, 0x9861, 0xB8E1, 0x9876, 0xB8F6, 0xB8F3, 0xF70B, 0xEE11, 0xE60B, 0xCC12, 0xCC11, 0x8814, 0x9834, 0xB874, 0x8811, 0x9831,
        0xC2B0, 0x8520, 0xC298, 0x8510, 0xC28C, 0xE147, 0x8508, 0xC286, 0x8504, 0xC283, 0x85B0, 0xC2DC, 0xE16F, 0x8598, 0xC2CE, 0x858C,
        0xC2C7, 0x8586, 0x8583, 0x85DC, 0xC2EF, 0x85CE, 0x85C7, 0x85EF, 0xC6A0, 0xE358, 0xF1AE, 0xC690, 0xE34C, 0xC688, 0xE346, 0xC684,
        0xE343, 0xC682, 0x84A0, 0xC258, 0xE12E, 0x8DA0, 0x8490, 0xE36E, 0xE127, 0x8D90, 0xC6CC, 0xE367, 0x8D88, 0x8484, 0xC243, 0x8D84,
        0xC6C3, 0x8481, 0x84D8, 0xC26E, 0x8DD8, 0x84CC, 0xC267, 0x8DCC, 0xC6E7, 0x8DC6, 0x84C3, 0x84EE, 0x8DEE, 0x84E7, 0x8DE7, 0xE750,
        0xF3AC, 0xF9D7, 0xE748, 0xF3A6, 0xE744, 0xF3A3, 0xE742, 0xE741, 0xC650, 0xE32C, 0xCED0, 0xC648, 0xE326, 0xCEC8, 0xE766, 0xE323,
        0xCEC4, 0xC642, 0xCEC2, 0xC641, 0xCEC1, 0x8450, 0xC22C, 0x8CD0, 0x8448, 0xE337, 0x9DD0, 0x8CC8, 0xC666, 0xC223, 0x9DC8, 0xCEE6,
        0x8442, 0x9DC4, 0x8CC2, 0x8441, 0x8CC1, 0x846C, 0xC237, 0x8CEC, 0x8466, 0x9DEC, 0x8CE6, 0x8463, 0x9DE6, 0x8CE3, 0x8477, 0x8CF7,
        0x9DF7, 0xF7A8, 0xFBD6, 0xF7A4, 0xFBD3, 0xF7A2, 0xF7A1, 0xE728, 0xF396, 0xEF68, 0xF7B6, 0xF393, 0xEF64, 0xF7B3, 0xEF62, 0xE721,
        0xEF61, 0xC628, 0xE316, 0xCE68, 0xC624, 0xE313, 0xDEE8, 0xCE64, 0xE733, 0xDEE4, 0xEF73, 0xC621, 0xDEE2, 0xCE61, 0xDEE1, 0x8428,
        0xC216, 0x8C68, 0x8424, 0xC213, 0x9CE8, 0x8C64, 0xC633, 0xBDE8, 0x9CE4, 0xCE73, 0x8421, 0xBDE4, 0xDEF3, 0x8C61, 0xBDE2, 0x8436,
        0x8C76, 0x8433, 0x9CF6, 0x8C73, 0xBDF6, 0x9CF3, 0xBDF3, 0xF794, 0xFBCB, 0xF792, 0xF791, 0xE714, 0xF38B, 0xEF34, 0xF79B, 0xEF32,
        0xE711, 0xEF31, 0xC614, 0xE30B, 0xCE34, 0xC612, 0xDE74, 0xCE32, 0xC611, 0xDE72, 0xCE31, 0xDE71, 0x8414, 0xC20B, 0x8C34, 0xC61B,
        0x9C74, 0x8C32, 0x8411, 0xBCF4, 0x9C72, 0x8C31, 0xBCF2, 0x9C71, 0xBCF1, 0x8C3B, 0xBCFB, 0xF789, 0xEF1A, 0xEF19, 0xCE1A, 0xDE3A,
        0xDE39, 0x8C1A, 0x9C3A, 0xBC7A, 0xBC79, 0x82A0, 0x8290, 0xC14C, 0x8288, 0x8284, 0x8282, 0x82D8, 0x82CC, 0x82C6, 0x82C3, 0x82EE,
        0x82E7, 0xC350, 0xC348, 0xE1A6, 0xC344, 0xE1A3, 0xC342, 0xC341, 0x8250, 0xC12C, 0x86D0, 0xC36C, 0xC126, 0x86C8, 0xC366, 0x86C4,
        0xC363, 0x86C2, 0x8241, 0x86C1, 0x826C, 0xC137, 0x86EC, 0xC377, 0x86E6, 0x8263, 0x86E3, 0x8277, 0x86F7, 0xE3A8, 0xE3A4, 0xE3A2,
        0xE3A1, 0xC328, 0xC768, 0xE3B6, 0xE193, 0xC764, 0xE3B3, 0xC762, 0xC321, 0xC761, 0x8228, 0x8668, 0x8224, 0xC113, 0x8EE8, 0x8664,
        0x8222, 0x8EE4, 0x8662, 0x8221, 0x8EE2, 0x8661, 0x8236, 0x8676, 0x8233, 0x8EF6, 0x8673, 0x8EF3, 0xF3D4, 0xF3D2, 0xF3D1, 0xE394,
        0xE7B4, 0xF3DB, 0xE7B2, 0xE391, 0xE7B1, 0xC314, 0xE18B, 0xC734, 0xE39B, 0xCF74, 0xC732, 0xC311, 0xCF72, 0xC731, 0xCF71, 0x8214,
        0xC10B, 0x8634, 0xC31B, 0x8E74, 0x8632, 0x8211, 0x9EF4, 0x8E72, 0x8631, 0x9EF2, 0x8E71, 0x821B, 0x863B, 0x8E7B, 0x9EFB, 0xFBEA,
        0xFBE9, 0xF3CA, 0xF7DA, 0xF3C9, 0xF7D9, 0xE38A, 0xE79A, 0xE389, 0xEFBA, 0xE799, 0xEFB9, 0xC30A, 0xC71A, 0xC309, 0xCF3A, 0xC719,
        0xDF7A
    };
    private static Dictionary<int, int> pdf417Cluster0Index;

    // The tagpdf417Barcode fields of the symbol's place: left, top, right, bottom; then the
    // MicroPDF417 symbol's
    private const int PdfPlace = 24;
    private const int PdfMicroPlace = 40;
    private const int PdfColumns = 34;
    // MicroPDF417's columns after them: data columns 0-3 and the right row address pattern;
    // each record's row is the line's left row address pattern.
    private const int MicroColumns = PdfColumns;
    private const int MicroRight = MicroColumns + 4;
    private const int AllColumns = MicroColumns + 5;

    // MicroPDF417 variants (ISO/IEC 24728, Tables 1, 10-12): columns, rows, then the row address
    // patterns of the first row (left, centre, right) and its cluster; the centre one is not
    // needed to tell them apart.
    private static readonly byte[] microVariants =
    {
        1, 11, 1, 0, 9, 0, 1, 14, 8, 0, 8, 3, 1, 17, 36, 0, 36, 6, 1, 20, 19, 0, 19, 0, 1, 24, 9, 0, 17, 6, 1, 28, 25, 0, 33, 0,
        2, 8, 1, 0, 1, 0, 2, 11, 1, 0, 9, 0, 2, 14, 8, 0, 8, 3, 2, 17, 36, 0, 36, 6, 2, 20, 19, 0, 19, 0, 2, 23, 9, 0, 17, 6,
        2, 26, 27, 0, 35, 6, 3, 6, 1, 1, 1, 0, 3, 8, 7, 7, 7, 0, 3, 10, 15, 15, 15, 6, 3, 12, 25, 25, 25, 0, 3, 15, 37, 37, 37, 0,
        3, 20, 1, 17, 33, 0, 3, 26, 1, 9, 17, 0, 3, 32, 21, 29, 37, 6, 3, 38, 15, 31, 47, 6, 3, 44, 1, 25, 49, 0,
        4, 4, 47, 19, 43, 3, 4, 6, 1, 1, 1, 0, 4, 8, 7, 7, 7, 0, 4, 10, 15, 15, 15, 6, 4, 12, 25, 25, 25, 0, 4, 15, 37, 37, 37, 0,
        4, 20, 1, 17, 33, 0, 4, 26, 1, 9, 17, 0, 4, 32, 21, 29, 37, 6, 4, 38, 15, 31, 47, 6, 4, 44, 1, 25, 49, 0
    };

    /// <summary>
    /// The cluster 0 codeword (0-928) whose eight module widths, bar first, are s, or -1.
    /// </summary>
    internal static unsafe int _st_pdf417_cluster0(int* s)
    {
        if (pdf417Cluster0Index == null)
        {
            var index = new Dictionary<int, int>();
            for (int v = 0; v < pdf417Cluster0.Length; v++)
            {
                int key = 0, run = 0, element = 0;
                for (int bit = 15; bit >= -1; bit--)
                {
                    int module = bit >= 0 ? (pdf417Cluster0[v] >> bit) & 1 : 0;
                    if (bit < 15 && module != (element % 2 == 0 ? 1 : 0))
                    {
                        key = key * 7 + run;
                        run = 0;
                        element++;
                    }
                    run++;
                }
                index[key * 7 + run] = v;
            }
            pdf417Cluster0Index = index;
        }
        int widths = 0;
        for (int i = 0; i < 8; i++)
        {
            if (s[i] < 1 || s[i] > 6)
                return -1;
            widths = widths * 7 + s[i];
        }
        int value;
        return pdf417Cluster0Index.TryGetValue(widths, out value) ? value : -1;
    }

    // The module widths (sum modules) of the count runs at runs[k]: a codeword (8, 17) or a row
    // address pattern (6, 10). Returns their width in pixels, 0 when too narrow.
    private static unsafe int _st_module_widths(ushort* runs, int k, int count, int modules, int* w)
    {
        int total = 0, sum = 0, i;
        for (i = 0; i < count; i++)
            total += runs[k + i];
        if (total < modules)
            return 0;
        for (i = 0; i < count; i++)
        {
            w[i] = (runs[k + i] * modules * 2 + total) / (2 * total);
            if (w[i] < 1)
                w[i] = 1;
            sum += w[i];
        }
        // The element furthest from its rounding takes up the difference.
        while (sum != modules)
        {
            int best = 0;
            float bestError = -1;
            for (i = 0; i < count; i++)
            {
                float error = (runs[k + i] * (float)modules / total - w[i]) * (sum > modules ? -1 : 1);
                if (error > bestError && (sum < modules || w[i] > 1))
                {
                    best = i;
                    bestError = error;
                }
            }
            w[best] += sum > modules ? -1 : 1;
            sum += sum > modules ? -1 : 1;
        }
        return total;
    }

    /// <summary>
    /// Reads the codewords of one row from runs[p] (behind the start pattern): eight runs of 17
    /// modules each, all of the row's cluster, up to the stop pattern. The left row indicator (or
    /// else the right one) gives the row, and each codeword goes to its column
    /// (AddColumnCodeword). Returns nonzero when the row gave codewords.
    /// </summary>
    internal static unsafe int ReadPdf417Row(void* hBarcode, ushort* runs, uint length, tagpdf417Barcode* pdf, int p)
    {
        int* w = stackalloc int[8];
        int* values = stackalloc int[PdfColumns];
        int K = -1, count = 0, stop = 0, k;
        for (k = p; k + 8 <= (int)length && count < PdfColumns; k += 8)
        {
            if (_st_module_widths(runs, k, 8, 17, w) == 0)
                break;
            if (w[0] == 7 && w[1] == 1 && w[2] == 1 && w[3] == 3 && w[4] == 1 && w[5] == 1 && w[6] == 1 && w[7] == 2)
            {
                stop = 1;
                break;
            }
            int cluster = (w[0] - w[2] + w[4] - w[6] + 9) % 9;
            int value = _st_pdf417_cluster(cluster, w);
            if (value < 0 || (K >= 0 && cluster != K))
                break;
            K = cluster;
            values[count++] = value;
        }
        if (count < (stop != 0 ? 3 : 2))
            return 0;
        int* columns = (int*)*(int*)((byte*)hBarcode + StatePdfWork);
        int row = ComputeRowIndex(values[0], K);
        for (int c = 0; c < count; c++)
            AddColumnCodeword(hBarcode, pdf, (tagpdf417Column*)columns, c, values[c], K, row, c);
        // With the stop pattern read, the right row indicator stands last.
        if (stop != 0)
            AddColumnCodeword(hBarcode, pdf, (tagpdf417Column*)columns, PdfColumns - 1, values[count - 1], K, row, count - 1);
        return 1;
    }

    /// <summary>
    /// Reads the PDF417 start patterns of line nRow (8 1 1 1 1 1 1 3, _st_runs_match_second)
    /// after a quiet zone and their rows (TryCodewordAtEither), and with ReadMicroPDF417 the
    /// MicroPDF417 rows (_st_micropdf417_row), into the page's columns (state 1876: the symbol,
    /// 1880: its columns). The symbols are read from them at the end of the pass
    /// (_st_pdf417_page). Returns 0.
    /// </summary>
    internal static unsafe int _st_pdf417_row(void* hBarcode, int nRow, ushort* runs, int n)
    {
        byte* pState = (byte*)hBarcode;
        if (*(int*)(pState + StatePdfVect) == 0)
        {
            *(int*)(pState + StatePdfVect) = (int)calloc(1, (ulong)sizeof(tagpdf417Barcode));
            *(int*)(pState + StatePdfWork) = (int)calloc(AllColumns, ColumnSize);
            int* place = (int*)(*(int*)(pState + StatePdfVect) + PdfPlace);
            place[0] = place[1] = place[4] = place[5] = int.MaxValue;
            place[2] = place[3] = place[6] = place[7] = int.MinValue;
        }
        byte* pdf = (byte*)*(int*)(pState + StatePdfVect);
        if (pdf == null || *(int*)(pState + StatePdfWork) == 0)
            return 0;
        *(int*)(pdf + PdfRowCount) = nRow;
        int pos = runs[0];
        for (int i = 1; i + 16 < n; pos += runs[i] + runs[i + 1], i += 2)
        {
            int width = 0;
            for (int k = 0; k < 8; k++)
                width += runs[i + k];
            int micro = _st_setting(hBarcode, "ReadMicroPDF417") != 0 && (i == 1 || runs[i - 1] >= _st_quiet_size(hBarcode, width))
                ? _st_micropdf417_row(hBarcode, (tagpdf417Barcode*)pdf, runs, n, i) : 0;
            if (micro == 0 && (_st_setting(hBarcode, "ReadPDF417") == 0 || _st_runs_match_second(runs + i) == 0 || runs[i] * 17 < width * 6 || (i > 1 && runs[i - 1] < _st_quiet_size(hBarcode, width))
                || TryCodewordAtEither(hBarcode, runs, (uint)n, (tagpdf417Barcode*)pdf, i + 8) == 0))
                continue;
            // The place of the rows read, on the page
            int* rect = stackalloc int[4];
            int end = pos, k2;
            for (k2 = i; k2 < n - 1 && runs[k2 + 1] < _st_quiet_size(hBarcode, width); k2++)
                end += runs[k2];
            _st_line_rect(hBarcode, nRow, pos, end + runs[k2], runs, n, rect);
            int* place = (int*)(pdf + (micro != 0 ? PdfMicroPlace : PdfPlace));
            place[0] = MinOf(place[0], rect[1]);
            place[1] = MinOf(place[1], rect[0]);
            place[2] = MaxOf(place[2], rect[3]);
            place[3] = MaxOf(place[3], rect[2]);
        }
        return 0;
    }

    // The value read most often in column c for row (any row where row < 0), with its count;
    // -1 when none.
    private static unsafe int _st_pdf417_vote(byte* columns, int c, int row, int* count, int mod)
    {
        byte* column = columns + c * ColumnSize;
        byte* records = (byte*)*(int*)(column + ColumnClusters);
        int best = -1, bestCount = 0;
        for (int i = 0; i < *(int*)(column + ColumnCount); i++)
        {
            byte* r = records + i * ClusterSize;
            if (row >= 0 && *(int*)(r + ClusterRow) != row)
                continue;
            int value = mod > 0 ? *(int*)(r + ClusterValue) % 30 % mod + *(int*)(r + ClusterK) * 1000 : *(int*)(r + ClusterValue);
            int n = 0;
            for (int j = 0; j < *(int*)(column + ColumnCount); j++)
            {
                byte* o = records + j * ClusterSize;
                int other = mod > 0 ? *(int*)(o + ClusterValue) % 30 % mod + *(int*)(o + ClusterK) * 1000 : *(int*)(o + ClusterValue);
                if (other == value && (row < 0 || *(int*)(o + ClusterRow) == row))
                    n++;
            }
            if (n > bestCount)
            {
                best = value;
                bestCount = n;
            }
        }
        *count = bestCount;
        return best;
    }

    // The row indicator information of one cluster: the value % 30 read most often in the left
    // (column 0) or right indicators for cluster K.
    private static unsafe int _st_pdf417_indicator(byte* columns, int c, int K)
    {
        byte* column = columns + c * ColumnSize;
        byte* records = (byte*)*(int*)(column + ColumnClusters);
        int* votes = stackalloc int[30];
        int best = -1;
        for (int i = 0; i < 30; i++)
            votes[i] = 0;
        for (int i = 0; i < *(int*)(column + ColumnCount); i++)
        {
            byte* r = records + i * ClusterSize;
            if (*(int*)(r + ClusterK) == K)
                votes[*(int*)(r + ClusterValue) % 30]++;
        }
        for (int i = 0; i < 30; i++)
            if (votes[i] > 0 && (best < 0 || votes[i] > votes[best]))
                best = i;
        return best;
    }

    /// <summary>
    /// Reads the PDF417 symbol whose rows this pass put into the columns: the number of columns
    /// from the left indicators' votes, rows and error correction level from the row indicators,
    /// each codeword the value its column read most often for its row; unknown codewords are
    /// erasures (ResolveUnknownCodewords, MarkAdjacentUnknowns), Reed-Solomon over GF(929)
    /// corrects them and the errors (ErrorCorrection), then the compaction modes give the text.
    /// The result has type PDF417 and the place of the rows read. The columns are freed.
    /// </summary>
    internal static unsafe void _st_pdf417_page(void* hBarcode)
    {
        byte* pState = (byte*)hBarcode;
        byte* pdf = (byte*)*(int*)(pState + StatePdfVect);
        byte* columns = (byte*)*(int*)(pState + StatePdfWork);
        if (pdf == null || columns == null)
            return;
        int total = 0, i, n;
        for (i = 1; i <= 32; i++)
            if (*(int*)(pdf + PdfEccVotes + i * 4) > *(int*)(pdf + PdfEccVotes + total * 4))
                total = i;
        int cols = total - 2;
        // Left indicators: cluster 0 (rows - 1) / 3, cluster 3 level * 3 + (rows - 1) % 3; the right
        // ones: cluster 3 (rows - 1) / 3, cluster 6 level * 3 + (rows - 1) % 3.
        int high = _st_pdf417_indicator(columns, 0, 0), low = _st_pdf417_indicator(columns, 0, 3);
        if (high < 0)
            high = _st_pdf417_indicator(columns, PdfColumns - 1, 3);
        if (low < 0)
            low = _st_pdf417_indicator(columns, PdfColumns - 1, 6);
        int rows = high * 3 + low % 3 + 1, level = low / 3;
        int* data = cols > 0 && cols <= 30 && high >= 0 && low >= 0 && rows >= 3 ? (int*)malloc((ulong)(rows * cols * 8)) : null;
        if (data != null)
        {
            int* seen = data + rows * cols;
            int unknown = 0;
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                {
                    data[r * cols + c] = _st_pdf417_vote(columns, c + 1, r, &n, 0);
                    seen[r * cols + c] = n;
                    unknown += n == 0 ? 1 : 0;
                }
            *(int*)(pdf + PdfCols) = cols;
            *(int*)(pdf + PdfRows) = rows;
            *(int*)(pdf + PdfStartData) = 1;
            unknown = ResolveUnknownCodewords(hBarcode, (tagpdf417Barcode*)pdf, data, rows * cols - (2 << level), 0, unknown);
            unknown = MarkAdjacentUnknowns(hBarcode, (tagpdf417Barcode*)pdf, data, seen, rows * cols, unknown, 0);
            byte* text = (byte*)malloc(8192);
            if (unknown >= 0 && text != null && _st_rs929_correct(hBarcode, data, rows * cols, 2 << level) >= 0
                && _st_pdf417_text(hBarcode, data, rows * cols - (2 << level), text, 8192, 0) == 0)
            {
                _st_add_2d_box(hBarcode, text, "PDF417", (int*)((byte*)pdf + PdfPlace));
            }
            free(text);
            free(data);
        }
        _st_micropdf417_page(hBarcode, (tagpdf417Barcode*)pdf, columns);
        FreeColumns((tagpdf417Column*)columns, AllColumns);
        free(pdf);
        *(int*)(pState + StatePdfVect) = 0;
        *(int*)(pState + StatePdfWork) = 0;
    }

    /// <summary>
    /// Corrects the n codewords of a PDF417 symbol, the last ec of them check codewords, over
    /// GF(929) (generator roots 3^1 .. 3^ec): the unknown ones (-1) are erasures, found errors are
    /// corrected too (Berlekamp-Massey from the erasure locator, Chien, Forney). Without
    /// ErrorCorrection only a symbol without unknown or wrong codewords passes. Returns the
    /// number of corrections, or -1.
    /// </summary>
    private static unsafe int _st_rs929_correct(void* hBarcode, int* data, int n, int ec)
    {
        const int P = 929;
        int* pow = stackalloc int[P];
        int* log = stackalloc int[P];
        int* s = stackalloc int[ec];
        int* lambda = stackalloc int[ec + 2];
        int* prev = stackalloc int[ec + 2];
        int* t = stackalloc int[ec + 2];
        int i, j, erasures = 0;
        for (i = 0, pow[0] = 1; i < P - 1; i++)
        {
            pow[i + 1] = pow[i] * 3 % P;
            log[pow[i]] = i;
        }
        for (i = 0; i <= ec + 1; i++)
            lambda[i] = prev[i] = 0;
        lambda[0] = 1;
        // The erasure locator: the product of (1 - X x) over the unknown positions
        for (i = 0; i < n; i++)
        {
            if (data[i] >= 0)
                continue;
            data[i] = 0;
            if (++erasures > ec)
                return -1;
            int x = pow[(n - 1 - i) % (P - 1)];
            for (j = erasures; j >= 1; j--)
                lambda[j] = (lambda[j] + P - x * lambda[j - 1] % P) % P;
        }
        bool clean = true;
        for (j = 0; j < ec; j++)
        {
            int v = 0;
            for (i = 0; i < n; i++)
                v = (v * pow[j + 1] + data[i]) % P;
            s[j] = v;
            clean &= v == 0;
        }
        if (clean && erasures == 0)
            return 0;
        if (_st_setting(hBarcode, "ErrorCorrection") == 0)
            return -1;

        for (i = 0; i <= ec; i++)
            prev[i] = lambda[i];
        int len = erasures, m = 1, b = 1;
        for (int r = erasures; r < ec; r++)
        {
            int d = s[r];
            for (i = 1; i <= len; i++)
                d = (d + lambda[i] * s[r - i]) % P;
            if (d == 0)
            {
                m++;
                continue;
            }
            int coef = d * pow[(P - 1 - log[b]) % (P - 1)] % P;
            for (i = 0; i <= ec; i++)
                t[i] = lambda[i];
            for (i = m; i <= ec; i++)
                lambda[i] = (lambda[i] + P - coef * prev[i - m] % P) % P;
            if (2 * len <= r + erasures)
            {
                len = r + 1 + erasures - len;
                for (i = 0; i <= ec; i++)
                    prev[i] = t[i];
                b = d;
                m = 1;
            }
            else
                m++;
        }
        if (2 * len - erasures > ec)
            return -1;

        // Omega = S * lambda mod x^ec, then each root of lambda: value -Omega / lambda' there
        int* omega = t;
        for (i = 0; i < ec; i++)
        {
            omega[i] = 0;
            for (j = 0; j <= i && j <= len; j++)
                omega[i] = (omega[i] + lambda[j] * s[i - j]) % P;
        }
        int found = 0;
        for (i = 0; i < n; i++)
        {
            int xinv = pow[(P - 1 - (n - 1 - i) % (P - 1)) % (P - 1)];
            int sum = 0, num = 0, den = 0, xp = 1;
            for (j = 0; j <= len; j++, xp = xp * xinv % P)
            {
                sum = (sum + lambda[j] * xp) % P;
                if (j < ec)
                    num = (num + omega[j] * xp) % P;
            }
            if (sum != 0)
                continue;
            for (j = 1, xp = 1; j <= len; j++, xp = xp * xinv % P)
                den = (den + j * lambda[j] % P * xp) % P;
            if (den == 0)
                return -1;
            int e = num * pow[(P - 1 - log[den]) % (P - 1)] % P;
            data[i] = (data[i] + e) % P;
            found++;
        }
        return found == len ? found : -1;
    }

    // Appends the digit value to the decimal string output.
    internal static unsafe void _st_math_strcat(sbyte* output, int value)
    {
        int len = (int)strlen(output);
        output[len] = (sbyte)('0' + value);
        output[len + 1] = 0;
    }

    // Text compaction's sub-modes: upper, lower, mixed, punctuation; '\0' marks a latch or shift.
    private const string PdfTextUpper = "ABCDEFGHIJKLMNOPQRSTUVWXYZ \0\0\0";
    private const string PdfTextLower = "abcdefghijklmnopqrstuvwxyz \0\0\0";
    private const string PdfTextMixed = "0123456789&\r\t,:#-.$/+%*=^\0 \0\0\0";
    private const string PdfTextPunct = ";<>@[\\]_`~!\r\t,:\n-.$/\"|*()?{}'\0";

    /// <summary>
    /// Decodes the data codewords (for PDF417 the first is their number): text compaction (900, with its
    /// sub-modes and the byte shift 913), byte (901, 924: five codewords make six bytes), numeric
    /// (902: up to fifteen codewords in base 900, through the _st_math_ helpers) and the ECIs
    /// skipped; a macro control block (928) ends the data. The bytes are ISO-8859-1, or UTF-8
    /// with Pdf417AutoUTF8 where they form it. Returns 0 with text as UTF-8, or -1.
    /// </summary>
    private static unsafe int _st_pdf417_text(void* hBarcode, int* data, int n, byte* text, int cap, int micro)
    {
        var bytes = new List<byte>();
        sbyte* number = stackalloc sbyte[64];
        int end = micro != 0 ? n : data[0], i = micro != 0 ? 0 : 1, mode = 900, sub = 0, shift = -1;
        if (end < 1 || end > n)
            return -1;
        while (i < end)
        {
            int v = data[i];
            if (v >= 900 && v != 913)
            {
                i++;
                if (v == 928)
                    break;
                if (v == 925 || v == 927)
                    i++;
                else if (v == 926)
                    i += 2;
                else if (v == 900 || v == 901 || v == 902 || v == 924)
                {
                    mode = v;
                    sub = 0;
                }
                continue;
            }
            if (mode == 900)
            {
                i++;
                if (v == 913)
                {
                    if (i < end)
                        bytes.Add((byte)data[i++]);
                    continue;
                }
                for (int k = 0; k < 2; k++)
                {
                    int c = k == 0 ? v / 30 : v % 30, current = shift >= 0 ? shift : sub;
                    shift = -1;
                    char ch = (current == 0 ? PdfTextUpper : current == 1 ? PdfTextLower : current == 2 ? PdfTextMixed : PdfTextPunct)[c];
                    if (ch != '\0' || (current == 2 && c == 26))
                        bytes.Add((byte)ch);
                    else if (current == 3)
                        sub = 0;
                    else if (c == 27)
                    {
                        if (current == 1)
                            shift = 0;
                        else
                            sub = 1;
                    }
                    else if (c == 28)
                        sub = current == 2 ? 0 : 2;
                    else if (c == 29)
                        shift = 3;
                    else if (current == 2 && c == 25)
                        sub = 3;
                }
            }
            else if (mode == 902)
            {
                // Up to fifteen codewords: their base 900 number, less its leading 1, in decimal
                // (kept least significant digit first while it grows).
                number[0] = 0;
                int k;
                for (k = 0; k < 15 && i < end && data[i] < 900; k++, i++)
                {
                    int carry = data[i], len = (int)strlen(number);
                    for (int d = 0; d < len; d++)
                    {
                        carry += (number[d] - '0') * 900;
                        number[d] = (sbyte)('0' + carry % 10);
                        carry /= 10;
                    }
                    for (; carry > 0; carry /= 10)
                        _st_math_strcat(number, carry % 10);
                }
                _st_reverse_string(number);
                for (k = 1; number[k] != 0; k++)
                    bytes.Add((byte)number[k]);
            }
            else
            {
                // Byte compaction: five codewords give six bytes while more follow (always with
                // 924), the rest one byte each.
                int count;
                for (count = 0; i + count < end && data[i + count] < 900; count++) ;
                int groups = mode == 924 ? count / 5 : (count - 1) / 5;
                for (int g = 0; g < groups; g++, i += 5)
                {
                    long group = 0;
                    for (int k = 0; k < 5; k++)
                        group = group * 900 + data[i + k];
                    for (int k = 5; k >= 0; k--)
                        bytes.Add((byte)(group >> (8 * k)));
                }
                for (; i < end && data[i] < 900; i++)
                    bytes.Add((byte)data[i]);
            }
        }

        return _st_bytes_text(hBarcode, bytes, "Pdf417AutoUTF8", text, cap);
    }

    /// <summary>
    /// Reads a MicroPDF417 row whose left row address pattern (6 runs of 10 modules,
    /// _st_micropdf417_cluster_lr) starts at runs[i]: codewords of 17 modules and perhaps the
    /// centre pattern (_st_micropdf417_cluster_c), up to the right pattern and its one-module stop
    /// bar before a quiet zone. The codewords and the patterns go to the MicroPDF417 columns,
    /// each under the left pattern's number. Returns 1 when the row was read.
    /// </summary>
    private static unsafe int _st_micropdf417_row(void* hBarcode, tagpdf417Barcode* pdf, ushort* runs, int n, int i)
    {
        int* w = stackalloc int[8];
        int* values = stackalloc int[4];
        int width = _st_module_widths(runs, i, 6, 10, w);
        int left = width == 0 ? -1 : _st_micropdf417_cluster_lr(w);
        if (left < 0)
            return 0;
        float module = width / 10f;
        int k = i + 6, count = 0, centre = 0, right = 0, K = -1;
        int* columns = (int*)*(int*)((byte*)hBarcode + StatePdfWork);
        while (k + 7 <= n && right == 0)
        {
            width = _st_module_widths(runs, k, 6, 10, w);
            int rap = fabs(width - 10 * module) <= 2 * module ? _st_micropdf417_cluster_lr(w) : -1;
            if (rap > 0 && fabs(runs[k + 6] - module) <= module / 2 + 1 && (k + 8 >= n || runs[k + 7] >= _st_quiet_size(hBarcode, (int)(10 * module))))
            {
                right = rap;
                break;
            }
            int c = rap < 0 && count > 0 && centre == 0 && fabs(width - 10 * module) <= 2 * module ? _st_micropdf417_cluster_c(w) : -1;
            width = _st_module_widths(runs, k, 8, 17, w);
            int cluster = (w[0] - w[2] + w[4] - w[6] + 9) % 9;
            int value = count < 4 && fabs(width - 17 * module) <= 2 * module ? _st_pdf417_cluster(cluster, w) : -1;
            if (value >= 0 && (K < 0 || cluster == K))
            {
                K = cluster;
                values[count++] = value;
                k += 8;
            }
            else if (c > 0)
            {
                centre = c;
                k += 6;
            }
            else
                return 0;
        }
        if (right == 0 || count == 0)
            return 0;
        for (int c = 0; c < count; c++)
            AddColumnCodeword(hBarcode, pdf, (tagpdf417Column*)columns, MicroColumns + c, values[c], K, left, c);
        AddColumnCodeword(hBarcode, pdf, (tagpdf417Column*)columns, MicroRight, right, K, left, count);
        return 1;
    }

    /// <summary>
    /// Reads the MicroPDF417 symbol of the MicroPDF417 columns: of the variants with as many
    /// columns, the one whose right row address patterns and clusters agree with the most rows
    /// read gives each row's left pattern; the codewords voted for each
    /// row, Reed-Solomon with the check codewords of GetCodewordCount, then the compaction modes.
    /// Type MICROPDF417.
    /// </summary>
    private static unsafe void _st_micropdf417_page(void* hBarcode, tagpdf417Barcode* pdf, byte* columns)
    {
        int cols = 0, best = -1, bestScore = 0, n;
        while (cols < 4 && *(int*)(columns + (MicroColumns + cols) * ColumnSize) != 0)
            cols++;
        byte* rights = columns + MicroRight * ColumnSize;
        for (int v = 0; v < microVariants.Length / 6; v++)
        {
            int score = 0;
            if (microVariants[v * 6] != cols)
                continue;
            for (int i = 0; i < *(int*)(rights + ColumnCount); i++)
            {
                byte* record = (byte*)*(int*)(rights + ColumnClusters) + i * ClusterSize;
                int r = (*(int*)(record + ClusterRow) - microVariants[v * 6 + 2] + 52) % 52;
                if (r < microVariants[v * 6 + 1] && *(int*)(record + ClusterValue) == (microVariants[v * 6 + 4] - 1 + r) % 52 + 1
                    && *(int*)(record + ClusterK) == (microVariants[v * 6 + 5] + 3 * r) % 9)
                    score++;
            }
            if (score > bestScore)
            {
                best = v;
                bestScore = score;
            }
        }
        if (best < 0)
            return;
        int rows = microVariants[best * 6 + 1];
        pdf->EC_LEVEL = cols;
        pdf->NC = rows;
        int ec = GetCodewordCount(pdf);
        int* data = ec > 0 ? (int*)malloc((ulong)(rows * cols * 4)) : null;
        byte* text = (byte*)malloc(8192);
        if (data != null && text != null)
        {
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                    data[r * cols + c] = _st_pdf417_vote(columns, MicroColumns + c, (microVariants[best * 6 + 2] - 1 + r) % 52 + 1, &n, 0);
            if (_st_rs929_correct(hBarcode, data, rows * cols, ec) >= 0 && _st_pdf417_text(hBarcode, data, rows * cols - ec, text, 8192, 1) == 0)
            {
                _st_add_2d_box(hBarcode, text, "MICROPDF417", (int*)((byte*)pdf + PdfMicroPlace));
            }
        }
        free(data);
        free(text);
    }
}
