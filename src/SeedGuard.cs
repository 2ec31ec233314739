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
    }
    #endregion
    #region Probes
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
    }
    #endregion
    #region ChecksumVerifier
    private sealed class ChecksumVerifier
    {
        public ChecksumVerifier()
        {
        }

        /// <summary>
        /// NoInlining keeps this frame real, so GetCallingAssembly reports the true caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ComputeChecksum()
        {

            // Callers from another assembly, or ones failing IsCallerGenuine, get a fixed value
            // instead of the mixed one.
            if (Assembly.GetCallingAssembly() != typeof(ChecksumVerifier).Assembly

                || !IsCallerGenuine())
            {

                return 1106695601;
            }

            // The salts come from these nested types, so removing or renaming them changes the
            // result.
            return TokenMixer.Mix(GetTokenSalt(typeof(ChecksumVerifier)),
                TokenMixer.Blend(
                    TokenMixer.Merge(GetTokenSalt(typeof(ProbeFifth)), GetTokenSalt(typeof(ProbeFirst))),
                    TokenMixer.Blend(GetTokenSalt(typeof(ProbeThird)) ^ 1242421187, ProbeFifth.Salt())));
        }
    }
    #endregion
}
