using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RichTextEdiN
{
    public partial class RichTextEdi : Form
    {
        // Writes the .rtfq layout that TEdiDeCompress reads (all lengths uint32 little-endian):
        // inner  [byte pairs(doc) or doc][length of doc, 0 if stored][name, 40 bytes, NUL-padded]
        // middle [LZ(inner) or inner][length of inner, 0 if stored]
        // file   [Huffman(middle) or middle][length of middle, 0 if stored]
        // A layer is stored when its compression does not make it smaller. A result of one byte
        // means failure. The callers pass false for the third parameter, which nothing reads.
        private byte[] TEdiCompress(byte[] ArrayToCompress, string FileName, bool Reserved)
        {
            try
            {
                byte[] inner = TEdiLayer(ArrayToCompress, TEdiPairCompress(ArrayToCompress), 40);
                for (int i = 0; i < 40 && i < FileName.Length; i++)
                {
                    inner[inner.Length - 40 + i] = (byte)(FileName[i] < 256 ? FileName[i] : '?');
                }
                byte[] middle = TEdiLayer(inner, TEdiLZCompress(inner), 0);
                return TEdiLayer(middle, TEdiHuffmanCompress(middle), 0);
            }
            catch (Exception)
            {
                return new byte[1];
            }
        }

        // [packed or data][length of data, 0 if stored][extra zero bytes]
        private static byte[] TEdiLayer(byte[] data, byte[] packed, int extra)
        {
            bool stored = packed.Length >= data.Length;
            byte[] src = stored ? data : packed;
            byte[] res = new byte[src.Length + 4 + extra];
            Array.Copy(src, res, src.Length);
            uint len = stored ? 0 : (uint)data.Length;
            for (int i = 0; i < 4; i++)
            {
                res[src.Length + i] = (byte)(len >> (i * 8));
            }
            return res;
        }

        // Byte pairs (for FS_UnCompressF1): the most frequent pair of neighbouring bytes becomes a
        // byte value the document does not use, again and again while that saves bytes.
        private static byte[] TEdiPairCompress(byte[] src)
        {
            bool[] used = new bool[256];
            int[] count = new int[65536];
            List<byte> table = new List<byte>();
            byte[] data = (byte[])src.Clone();
            int n = data.Length;
            foreach (byte b in data) used[b] = true;
            for (int c = 0; c < 256 && table.Count < 3 * 255; c++)
            {
                if (used[c]) continue;
                Array.Clear(count, 0, count.Length);
                int best = 0;
                for (int i = 0; i + 1 < n; i++)
                {
                    int p = data[i] << 8 | data[i + 1];
                    if (++count[p] > count[best]) best = p;
                }
                if (count[best] < 4) break;
                int j = 0;
                for (int i = 0; i < n; )
                {
                    if (i + 1 < n && (data[i] << 8 | data[i + 1]) == best) { data[j++] = (byte)c; i += 2; }
                    else data[j++] = data[i++];
                }
                n = j;
                table.Add((byte)c);
                table.Add((byte)(best >> 8));
                table.Add((byte)best);
            }
            byte[] res = new byte[1 + table.Count + n];
            res[0] = (byte)(table.Count / 3);
            table.CopyTo(res, 1);
            Array.Copy(data, 0, res, 1 + table.Count, n);
            return res;
        }

        // LZ77 (for LZ_Uncompress): a flag byte for each 8 items (bit set = match, lowest bit
        // first); a literal is one byte, a match two: distance-1 (12 bits) and length-3 (4 bits).
        // Earlier places of each 3-byte start are chained through a hash.
        private static byte[] TEdiLZCompress(byte[] src)
        {
            List<byte> res = new List<byte>(src.Length);
            int[] head = new int[65536], prev = new int[src.Length];
            int flagPos = 0, bits = 8;
            for (int i = 0; i < head.Length; i++) head[i] = -1;
            for (int i = 0; i < src.Length; )
            {
                int bestLen = 0, bestDist = 0;
                if (i + 2 < src.Length)
                {
                    int h = (src[i] << 8 ^ src[i + 1] << 4 ^ src[i + 2]) & 0xFFFF;
                    for (int k = head[h], tries = 0; k >= 0 && i - k <= 4096 && tries < 64; k = prev[k], tries++)
                    {
                        int len = 0;
                        while (len < 18 && i + len < src.Length && src[k + len] == src[i + len]) len++;
                        if (len > bestLen) { bestLen = len; bestDist = i - k; }
                    }
                }
                if (bits == 8) { flagPos = res.Count; res.Add(0); bits = 0; }
                if (bestLen >= 3)
                {
                    res[flagPos] |= (byte)(1 << bits);
                    res.Add((byte)(bestDist - 1));
                    res.Add((byte)((bestDist - 1) >> 8 << 4 | (bestLen - 3)));
                }
                else
                {
                    bestLen = 1;
                    res.Add(src[i]);
                }
                bits++;
                for (; bestLen > 0; bestLen--, i++)
                {
                    if (i + 2 < src.Length)
                    {
                        int h = (src[i] << 8 ^ src[i + 1] << 4 ^ src[i + 2]) & 0xFFFF;
                        prev[i] = head[h];
                        head[h] = i;
                    }
                }
            }
            return res.ToArray();
        }

        // Canonical Huffman (for Huffman_Uncompress): 32 bytes marking the symbols used, their
        // code lengths (4 bits each, low nibble first), then the codes, most significant bit
        // first. Codes longer than 15 bits are avoided by halving the counts until none is needed.
        private static byte[] TEdiHuffmanCompress(byte[] src)
        {
            long[] freq = new long[256];
            int[] length = new int[256];
            foreach (byte b in src) freq[b]++;
            while (!TEdiHuffmanLengths(freq, length))
            {
                for (int s = 0; s < 256; s++) freq[s] = freq[s] > 0 ? (freq[s] >> 1) | 1 : 0;
            }
            int[] code = new int[256];
            for (int len = 1, next = 0; len < 16; len++, next <<= 1)
            {
                for (int s = 0; s < 256; s++) if (length[s] == len) code[s] = next++;
            }
            List<byte> res = new List<byte>(src.Length);
            for (int s = 0; s < 256; s += 8)
            {
                int mask = 0;
                for (int k = 0; k < 8; k++) mask |= (freq[s + k] > 0 ? 1 : 0) << k;
                res.Add((byte)mask);
            }
            int acc = 0, bits = 0;
            for (int s = 0; s < 256; s++)
            {
                if (freq[s] == 0) continue;
                acc |= length[s] << bits * 4;
                if (++bits == 2) { res.Add((byte)acc); acc = 0; bits = 0; }
            }
            if (bits > 0) res.Add((byte)acc);
            acc = 0;
            bits = 0;
            foreach (byte b in src)
            {
                for (int k = length[b] - 1; k >= 0; k--)
                {
                    acc = acc << 1 | (code[b] >> k & 1);
                    if (++bits == 8) { res.Add((byte)acc); acc = 0; bits = 0; }
                }
            }
            if (bits > 0) res.Add((byte)(acc << (8 - bits)));
            return res.ToArray();
        }

        // Code lengths from the counts by merging the two lightest nodes; false if one exceeds 15.
        private static bool TEdiHuffmanLengths(long[] freq, int[] length)
        {
            long[] weight = new long[512];
            int[] parent = new int[512];
            List<int> open = new List<int>();
            int nodes = 256;
            for (int s = 0; s < 256; s++)
            {
                weight[s] = freq[s];
                parent[s] = -1;
                if (freq[s] > 0) open.Add(s);
            }
            if (open.Count == 1) { parent[open[0]] = nodes; parent[nodes] = -1; }
            while (open.Count > 1)
            {
                open.Sort((a, b) => weight[a].CompareTo(weight[b]));
                weight[nodes] = weight[open[0]] + weight[open[1]];
                parent[open[0]] = parent[open[1]] = nodes;
                parent[nodes] = -1;
                open.RemoveRange(0, 2);
                open.Add(nodes++);
            }
            for (int s = 0; s < 256; s++)
            {
                length[s] = 0;
                for (int p = parent[s]; freq[s] > 0 && p >= 0; p = parent[p]) length[s]++;
                if (length[s] > 15) return false;
            }
            return true;
        }
    }
}
