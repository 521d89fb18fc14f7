internal partial class Module1
{
    /// <summary>
    /// Corrects in place the n codewords of a Reed-Solomon block over GF(256) with the primitive
    /// polynomial poly, whose last ec are check codewords and whose generator's first root is
    /// alpha^fcr: syndromes, Berlekamp-Massey, Chien search and Forney. data[0] is the highest
    /// power. Returns the number of codewords corrected, or -1 when the block cannot be corrected.
    /// </summary>
    internal static unsafe int _st_rs256_correct(byte* data, int n, int ec, int poly, int fcr)
    {
        int* exp = stackalloc int[512];
        int* log = stackalloc int[256];
        int* s = stackalloc int[ec];
        int* lambda = stackalloc int[ec + 1];
        int* prev = stackalloc int[ec + 1];
        int* t = stackalloc int[ec + 1];
        int i, j, x = 1;
        for (i = 0; i < 255; i++)
        {
            exp[i] = exp[i + 255] = x;
            log[x] = i;
            x <<= 1;
            if ((x & 0x100) != 0)
                x ^= poly;
        }
        exp[510] = exp[0];
        exp[511] = exp[1];

        bool clean = true;
        for (j = 0; j < ec; j++)
        {
            int v = 0;
            for (i = 0; i < n; i++)
                v = (v == 0 ? 0 : exp[log[v] + fcr + j]) ^ data[i];
            s[j] = v;
            clean &= v == 0;
        }
        if (clean)
            return 0;

        // Berlekamp-Massey: the error locator lambda of degree len
        for (i = 0; i <= ec; i++)
            lambda[i] = prev[i] = 0;
        lambda[0] = prev[0] = 1;
        int len = 0, m = 1, b = 1;
        for (int r = 0; r < ec; r++)
        {
            int d = s[r];
            for (i = 1; i <= len; i++)
                if (lambda[i] != 0 && s[r - i] != 0)
                    d ^= exp[log[lambda[i]] + log[s[r - i]]];
            if (d == 0)
            {
                m++;
                continue;
            }
            int coef = exp[(log[d] + 255 - log[b]) % 255];
            for (i = 0; i <= ec; i++)
                t[i] = lambda[i];
            for (i = m; i <= ec; i++)
                if (prev[i - m] != 0)
                    lambda[i] ^= exp[log[coef] + log[prev[i - m]]];
            if (2 * len <= r)
            {
                len = r + 1 - len;
                for (i = 0; i <= ec; i++)
                    prev[i] = t[i];
                b = d;
                m = 1;
            }
            else
                m++;
        }
        if (len == 0 || 2 * len > ec)
            return -1;

        // Omega = S * lambda mod x^ec
        int* omega = t;
        for (i = 0; i < ec; i++)
        {
            omega[i] = 0;
            for (j = 0; j <= i && j <= len; j++)
                if (lambda[j] != 0 && s[i - j] != 0)
                    omega[i] ^= exp[log[lambda[j]] + log[s[i - j]]];
        }

        // Chien search over the positions, Forney for the values
        int found = 0;
        for (i = 0; i < n; i++)
        {
            int p = n - 1 - i;              // the power of the position
            int xinv = (255 - p) % 255;     // log of X^-1
            int sum = 0;
            for (j = 0; j <= len; j++)
                if (lambda[j] != 0)
                    sum ^= exp[(log[lambda[j]] + xinv * j) % 255];
            if (sum != 0)
                continue;
            int num = 0, den = 0;
            for (j = 0; j < ec; j++)
                if (omega[j] != 0)
                    num ^= exp[(log[omega[j]] + xinv * j) % 255];
            for (j = 1; j <= len; j += 2)
                if (lambda[j] != 0)
                    den ^= exp[(log[lambda[j]] + xinv * (j - 1)) % 255];
            if (den == 0)
                return -1;
            if (num != 0)
                data[i] ^= (byte)exp[(log[num] + 255 - log[den] + (p * (1 - fcr) % 255 + 255)) % 255];
            found++;
        }
        return found == len ? found : -1;
    }
}
