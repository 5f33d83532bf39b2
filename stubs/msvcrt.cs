// Stand-in for the C runtime (msvcrt) and the C++ operators new/delete that the native module
// imported: memory, memory and string routines, on the process heap that Marshal hands out.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

internal partial class Module1
{
    internal static unsafe void* malloc(ulong size)
    {
        return (void*)Marshal.AllocHGlobal((IntPtr)(long)size);
    }

    internal static unsafe void free(void* p)
    {
        if (p != null) Marshal.FreeHGlobal((IntPtr)p);
    }

    internal static unsafe void* @new(ulong size)
    {
        return malloc(size == 0 ? 1 : size);
    }

    internal static unsafe void delete(void* p)
    {
        free(p);
    }

    internal static unsafe void delete(nint p)
    {
        free((void*)p);
    }

    internal static unsafe void* memset(void* dest, int value, ulong count)
    {
        for (ulong i = 0; i < count; i++) ((byte*)dest)[i] = (byte)value;
        return dest;
    }

    /// <summary>
    /// Copies count bytes; EINVAL (22) for a null pointer, ERANGE (34) when the destination is too
    /// small, in which case the destination is zeroed as the CRT does.
    /// </summary>
    internal static unsafe int memcpy_s(void* dest, ulong destSize, void* src, ulong count)
    {
        if (count == 0) return 0;
        if (dest == null) return 22;
        if (src == null || destSize < count)
        {
            memset(dest, 0, destSize);
            return src == null ? 22 : 34;
        }
        Buffer.MemoryCopy(src, dest, destSize, count);
        return 0;
    }

    internal static unsafe ulong wcslen(char* s)
    {
        ulong n = 0;
        while (s[n] != '\0') n++;
        return n;
    }

    internal static unsafe int wcscmp(char* s1, char* s2)
    {
        while (*s1 == *s2 && *s1 != '\0')
        {
            s1++;
            s2++;
        }
        return *s1 == *s2 ? 0 : *s1 < *s2 ? -1 : 1;
    }

    internal static unsafe char* wcspbrk(char* str, char* set)
    {
        for (; *str != '\0'; str++)
        {
            if (wcschr(set, *str) != null) return str;
        }
        return null;
    }

    internal static unsafe char* wcschr(char* str, char c)
    {
        for (; ; str++)
        {
            if (*str == c) return str;
            if (*str == '\0') return null;
        }
    }

    /// <summary>
    /// Compares at most count characters, ignoring the case of ASCII letters as the CRT's C locale
    /// does; a null string gives the CRT's error value INT_MAX.
    /// </summary>
    internal static unsafe int strnicmp(char* left, char* right, ulong count)
    {
        if (left == null || right == null) return int.MaxValue;
        for (ulong i = 0; i < count; i++)
        {
            int l = left[i] >= 'A' && left[i] <= 'Z' ? left[i] + 32 : left[i];
            int r = right[i] >= 'A' && right[i] <= 'Z' ? right[i] + 32 : right[i];
            if (l != r) return l - r;
            if (l == 0) break;
        }
        return 0;
    }

    internal static double fabs(double x)
    {
        return Math.Abs(x);
    }

    /// <summary>
    /// The CRT's swprintf_s: %[flags -+ 0#][width][.precision][size]type for d i u x X o c s e E f g G
    /// and %%, '*' taking width or precision from the arguments; %s takes a string or a char* address
    /// (long/IntPtr); exponents have three digits as in the 2008 CRT; the C locale's '.' separator.
    /// Returns the characters written, or -1 with an empty buffer when they do not fit (the CRT's
    /// result when its invalid-parameter handler lets the call return).
    /// </summary>
    internal static unsafe int swprintf_s(char* buffer, ulong sizeInWords, char* format, params object[] args)
    {
        if (buffer == null || format == null || sizeInWords == 0) return -1;
        string text = FormatPrintf(new string(format), args);
        buffer[0] = '\0';
        if ((ulong)text.Length >= sizeInWords) return -1;
        fixed (char* t = text) Buffer.MemoryCopy(t, buffer, sizeInWords * 2, (ulong)text.Length * 2);
        buffer[text.Length] = '\0';
        return text.Length;
    }

    internal static unsafe string FormatPrintf(string f, object[] args)
    {
        var sb = new StringBuilder();
        var c = CultureInfo.InvariantCulture;
        int a = 0;
        for (int i = 0; i < f.Length; i++)
        {
            if (f[i] != '%' || i + 1 == f.Length)
            {
                sb.Append(f[i]);
                continue;
            }
            string flags = "";
            while (++i < f.Length && "-+ #0".IndexOf(f[i]) >= 0) flags += f[i];
            int width = 0, prec = -1;
            for (; i < f.Length && (f[i] == '*' || char.IsDigit(f[i])); i++) width = f[i] == '*' ? Convert.ToInt32(args[a++]) : width * 10 + f[i] - '0';
            if (i < f.Length && f[i] == '.')
            {
                for (prec = 0, i++; i < f.Length && (f[i] == '*' || char.IsDigit(f[i])); i++) prec = f[i] == '*' ? Convert.ToInt32(args[a++]) : prec * 10 + f[i] - '0';
            }
            while (i < f.Length && "hlLIwjzt0123456789".IndexOf(f[i]) >= 0) i++;
            char type = i < f.Length ? f[i] : '%';
            object arg = type == '%' ? null : args[a++];
            string sign = "", body;
            bool number = true;
            if (width < 0)
            {
                flags += "-";
                width = -width;
            }
            switch (type)
            {
                case 'd': case 'i':
                    long v = Convert.ToInt64(arg);
                    sign = v < 0 ? "-" : flags.Contains("+") ? "+" : flags.Contains(" ") ? " " : "";
                    body = prec == 0 && v == 0 ? "" : (v < 0 ? (ulong)(-(v + 1)) + 1 : (ulong)v).ToString().PadLeft(Math.Max(prec, 0), '0');
                    break;
                case 'u': case 'x': case 'X': case 'o':
                    ulong u = arg is long l ? (ulong)l : arg is ulong ul ? ul : (uint)Convert.ToInt64(arg);
                    body = type == 'u' ? u.ToString() : type == 'o' ? Convert.ToString((long)u, 8) : u.ToString(type == 'x' ? "x" : "X");
                    body = prec == 0 && u == 0 ? "" : body.PadLeft(Math.Max(prec, 0), '0');
                    break;
                case 'e': case 'E': case 'f': case 'F': case 'g': case 'G':
                    double d = Convert.ToDouble(arg);
                    sign = d < 0 ? "-" : flags.Contains("+") ? "+" : flags.Contains(" ") ? " " : "";
                    d = Math.Abs(d);
                    int p = prec < 0 ? 6 : prec;
                    if (type == 'g' || type == 'G')
                    {
                        p = p == 0 ? 1 : p;
                        string exp = d.ToString("E" + (p - 1), c);
                        int.TryParse(exp.Substring(exp.IndexOf('E') + 1), NumberStyles.Integer, c, out int x);
                        body = x >= -4 && x < p ? d.ToString("F" + (p - 1 - x), c) : d.ToString((type == 'g' ? "e" : "E") + (p - 1), c);
                        int e = body.IndexOfAny(new[] { 'e', 'E' });
                        string m = e < 0 ? body : body.Substring(0, e);
                        if (!flags.Contains("#") && m.Contains(".")) body = m.TrimEnd('0').TrimEnd('.') + (e < 0 ? "" : body.Substring(e));
                    }
                    else body = d.ToString((type == 'F' ? 'f' : type).ToString() + p, c);
                    break;
                case 'c': case 'C':
                    body = ((char)Convert.ToInt32(arg)).ToString();
                    number = false;
                    break;
                case 's': case 'S':
                    long sp = arg is IntPtr ip ? (long)ip : arg is string ? 0 : Convert.ToInt64(arg);
                    body = arg as string ?? (sp == 0 ? "(null)" : new string((char*)sp));
                    if (prec >= 0 && body.Length > prec) body = body.Substring(0, prec);
                    number = false;
                    break;
                default:
                    body = type.ToString();
                    number = false;
                    break;
            }
            int pad = width - sign.Length - body.Length;
            if (pad <= 0) sb.Append(sign).Append(body);
            else if (flags.Contains("-")) sb.Append(sign).Append(body).Append(' ', pad);
            else if (flags.Contains("0") && number && (prec < 0 || "eEfFgG".IndexOf(type) >= 0)) sb.Append(sign).Append('0', pad).Append(body);
            else sb.Append(' ', pad).Append(sign).Append(body);
        }
        return sb.ToString();
    }
}
