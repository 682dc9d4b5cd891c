using System;

namespace RichTextEdiN
{
    // What the editor shows: the no-document state (logo, curtain) or the kind of document opened.
    public enum DisplayMode
    {
        FLogo = 0,
        FRichText,
        FText,
        FHtml,
        FXaml,
        FMSWordA,
        FPDF,
        FPDFA,
        FOTHER,
        Normal,
        DEVELOPMENT_Enterprise,
        isTemplate,
        OnlyInputPageAndFooter
    }

    // The modes below NotEncoded save as bytes (RichTextEdi.cs, Save).
    public enum SafetyMode
    {
        Compressed,
        Encrypted,
        NotEncoded,
        GUI,
        selfHealing
    }

    public enum TextOrientation
    {
        Left,
        Right,
        Center,
        Justify
    }

    public enum BulNum
    {
        cBullet,
        cNumbering,
        cNumberingSmall,
        cNumberingBig,
        cNum1Small,
        cNum1Big,
        cBracketNote,
        cBracketNoteSmall,
        cBracketNoteBig
    }

    public enum DragDropButtons
    {
        OpenEditor,
        CopyLink,
        Textfeld,
        Abbrechen
    }

    // Only named by the parameter of RSADecrypt_Start (RichTextEdi.CompressedFiles.cs), which nothing calls.
    public enum EncypherModes
    {
    }

    public static class Module1
    {
        public static DisplayMode DispMode = DisplayMode.FLogo;
        public static bool DoDeactivate;
        public static bool DisableDeactivation;
        public static SafetyMode ActualSafetyMode = SafetyMode.NotEncoded;
        public static TextOrientation TBTextAlign = TextOrientation.Left;
        public static int LastMouseX;

        // The three decoders of the .rtfq format (RichTextEdi.Compress.cs writes it). Each reads
        // the first inSize bytes of input and returns the bytes written to output, 0 on failure.

        // Canonical Huffman: 32 bytes marking the symbols used (bit s&7 of byte s>>3), their code
        // lengths (4 bits each, low nibble first), then the codes, most significant bit first;
        // outSize symbols are decoded.
        public static uint Huffman_Uncompress(byte[] input, byte[] output, uint inSize, uint outSize)
        {
            int[] count = new int[16];
            int[] symbol = new int[256];
            int[] length = new int[256];
            int n = 0, ip = 32, bit = 0;
            if (inSize < 32 || inSize > input.Length || outSize > output.Length) return 0;
            for (int s = 0; s < 256; s++)
            {
                if ((input[s >> 3] >> (s & 7) & 1) == 0) continue;
                if (32 + n / 2 >= inSize) return 0;
                length[s] = input[32 + n / 2] >> (n & 1) * 4 & 15;
                n++;
            }
            ip += (n + 1) / 2;
            n = 0;
            for (int len = 1; len < 16; len++)
                for (int s = 0; s < 256; s++)
                    if (length[s] == len) { count[len]++; symbol[n++] = s; }
            for (uint op = 0; op < outSize; op++)
            {
                int code = 0, first = 0, index = 0, len = 1;
                for (; len < 16; len++)
                {
                    if (ip >= inSize) return 0;
                    code |= (input[ip] >> (7 - bit)) & 1;
                    if (++bit == 8) { bit = 0; ip++; }
                    if (code - first < count[len]) break;
                    index += count[len];
                    first = (first + count[len]) << 1;
                    code <<= 1;
                }
                if (len == 16) return 0;
                output[op] = (byte)symbol[index + code - first];
            }
            return outSize;
        }

        // LZ77: a flag byte for each 8 items (bit set = match, lowest bit first); a literal is one
        // byte, a match two: distance-1 (12 bits) and length-3 (4 bits).
        public static uint LZ_Uncompress(byte[] input, byte[] output, uint inSize)
        {
            int ip = 0, op = 0, flags = 0, bits = 0;
            if (inSize > input.Length) return 0;
            while (ip < inSize)
            {
                if (bits == 0) { flags = input[ip++]; bits = 8; continue; }
                if ((flags & 1) == 0)
                {
                    if (op >= output.Length) return 0;
                    output[op++] = input[ip++];
                }
                else
                {
                    if (ip + 1 >= inSize) return 0;
                    int dist = (input[ip] | (input[ip + 1] & 0xF0) << 4) + 1, len = (input[ip + 1] & 15) + 3;
                    ip += 2;
                    if (dist > op || op + len > output.Length) return 0;
                    for (; len > 0; len--, op++) output[op] = output[op - dist];
                }
                flags >>= 1;
                bits--;
            }
            return (uint)op;
        }

        // Byte pairs: a count k, k entries (code, first, second), then the bytes, where each code
        // stands for its pair and the pair's bytes may be codes again.
        public static uint FS_UnCompressF1(byte[] input, byte[] output, uint inSize)
        {
            bool[] isCode = new bool[256];
            byte[] first = new byte[256], second = new byte[256], stack = new byte[256];
            int ip, op = 0;
            if (inSize < 1 || inSize > input.Length || 1 + 3 * input[0] > inSize) return 0;
            for (ip = 1; ip < 1 + 3 * input[0]; ip += 3)
            {
                isCode[input[ip]] = true;
                first[input[ip]] = input[ip + 1];
                second[input[ip]] = input[ip + 2];
            }
            for (; ip < inSize; ip++)
            {
                int sp = 0;
                stack[sp++] = input[ip];
                while (sp > 0)
                {
                    byte c = stack[--sp];
                    if (isCode[c])
                    {
                        if (sp + 2 > stack.Length) return 0;
                        stack[sp++] = second[c];
                        stack[sp++] = first[c];
                    }
                    else
                    {
                        if (op >= output.Length) return 0;
                        output[op++] = c;
                    }
                }
            }
            return (uint)op;
        }
    }
}
