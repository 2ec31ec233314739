/*
 * Produces a checksum that depends on the names of its nested types, but only when called from
 * code in its own assembly. ComputeChecksum checks the calling assembly and, through
 * IsCallerGenuine, the method two frames up; if either check fails it returns a fixed constant.
 * Otherwise it hashes type names with GetTokenSalt and folds them together with TokenMixer, so
 * renaming one of the types involved changes the result. Seed holds a state and step pair that
 * Reset splits out of a 64-bit value.
 */
using System.Reflection;
using System.Runtime.CompilerServices;

internal static partial class SeedGuard
{
    #region Seed
    private static Seed seed = new Seed();

    private sealed partial class Seed
    {
        private int _state;

        private int _step;

        internal Seed()
        {
            Reset(0L);
        }

        internal void Reset(long value)
        {
            _state = (int)value;
            // The high 32 bits with the low bit forced on, so the step is always odd: Reset(0)
            // gives state 0 and step 1.
            _step = (int)(value >> 32) | 1;
        }
    }
    #endregion
    #region Probes
    /// <summary>
    /// Only the name matters: it feeds GetTokenSalt inside ComputeChecksum.
    /// </summary>
    private sealed class ProbeFirst
    {
        public ProbeFirst()
        {
        }
    }

    private sealed class ProbeSecond
    {
        public ProbeSecond()
        {
        }
    }

    private sealed class ProbeThird
    {
        public ProbeThird()
        {
        }
    }

    private sealed class ProbeFourth
    {
        public ProbeFourth()
        {
        }
    }

    private sealed partial class ProbeFifth
    {
        public ProbeFifth()
        {
        }

        internal static int Salt()
        {
            return GetTokenSalt(typeof(ProbeFifth));
        }
    }
    #endregion
    #region ChecksumVerifier
    private sealed class ChecksumVerifier
    {
        public ChecksumVerifier()
        {
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, which both GetCallingAssembly and
        /// the two-frame lookup in IsCallerGenuine rely on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ComputeChecksum()
        {

            if (Assembly.GetCallingAssembly() != typeof(ChecksumVerifier).Assembly

                || !IsCallerGenuine())
            {

                return 1106695601;
            }

            // The ProbeFifth salt enters twice, once directly and once through ProbeFifth.Salt,
            // which returns the same value.
            return TokenMixer.Mix(GetTokenSalt(typeof(ChecksumVerifier)),
                TokenMixer.Blend(
                    TokenMixer.Merge(GetTokenSalt(typeof(ProbeFifth)), GetTokenSalt(typeof(ProbeFirst))),
                    TokenMixer.Blend(GetTokenSalt(typeof(ProbeThird)) ^ 1242421187, ProbeFifth.Salt())));
        }
    }
    #endregion
    #region Tokens
    private static class TokenMixer
    {
        internal static int Mix(int first, int second)
        {
            // Overflow wraps under C#'s default unchecked arithmetic.
            return first * 31 + second;
        }

        internal static int Blend(int first, int second)
        {
            // Rotates second left by 13 bits before the XOR. The unsigned shift by 19 brings the
            // top 13 bits round to the bottom, so no bits are lost.
            return first ^ (second << 13 | (int)((uint)second >> 19));
        }

        internal static int Merge(int first, int second)
        {
            return first + second;
        }
    }

    /// <summary>
    /// A salt from the type's name, so removing or renaming the type changes it.
    /// </summary>
    private static int GetTokenSalt(System.Type type)
    {
        // Type.Name has no namespace or enclosing type, so only the simple name counts. A type
        // named "A" gives 17 * 31 + 65 = 592.
        int salt = 17;
        foreach (char c in type.Name)
        {
            salt = salt * 31 + c;
        }
        return salt;
    }

    /// <summary>
    /// True when the method that called ComputeChecksum is declared in this assembly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsCallerGenuine()
    {
        // Frame 0 is this method, 1 is ComputeChecksum and 2 is its caller; NoInlining on both
        // methods keeps that count right.
        MethodBase caller = new System.Diagnostics.StackFrame(2, false).GetMethod();
        // A missing frame, a method with no declaring type, or a caller from another assembly all
        // give false.
        return caller != null && caller.DeclaringType != null
            && caller.DeclaringType.Assembly == typeof(SeedGuard).Assembly;
    }
    #endregion
}
