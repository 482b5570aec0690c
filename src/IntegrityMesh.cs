using System.Reflection;
using System.Runtime.CompilerServices;

internal static partial class IntegrityMesh
{
    /// <summary>
    /// Built at type load, so the constructor's Store(0) runs first and Load returns 0 until
    /// another value is stored.
    /// </summary>
    static StateCipher state = new StateCipher();

    /// <summary>
    /// The Compute methods call each other in a fixed chain: A calls F and C, B calls A, C calls E,
    /// D calls B, F calls C. E calls none, so the chain ends there. A call back up the chain would
    /// recurse without end.
    /// </summary>
    sealed class NodeA
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Compute()
        {
            return Mix.SubXor(
                Mix.SubXor(NodeF.Compute(), Mix.XorOffset(HashOf(typeof(NodeA)), NodeC.Compute())),
                HashOf(typeof(NodeB)));
        }
    }

    sealed class NodeB
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Compute()
        {
            return Mix.XorOffset(HashOf(typeof(NodeB)),
                Mix.Fold(Mix.SubXor(HashOf(typeof(NodeA)), HashOf(typeof(NodeD))),
                    Mix.Fold(HashOf(typeof(NodeF)) ^ -19636699, NodeA.Compute())));
        }
    }

    sealed class StateCipher
    {
        const int KeyPlaceholder = 0;
        /// <summary>
        /// Store adds Delta once per round, so the round count and Delta together fix DecryptSum.
        /// </summary>
        const int Delta = -1640531527;
        /// <summary>
        /// Equals 32 × Delta wrapped to 32 bits: -1640531527 × 32 = -52497008864, which wraps to
        /// -957401312. This is the sum Store ends on, so Load starts from it.
        /// </summary>
        const int DecryptSum = -957401312;
        /// <summary>
        /// Load returns this on refusal, where Store just does nothing.
        /// </summary>
        const long Rejected = 2918384L;

        int low;
        int high;

        internal StateCipher()
        {
            Store(0L);
        }

        /// <summary>
        /// NoInlining keeps GetCallingAssembly reporting the real caller, since an inlined body
        /// would report its caller's caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal long Load()
        {
            if (Assembly.GetCallingAssembly() != typeof(StateCipher).Assembly)
                return Rejected;

            if (!IsIntact())
                return Rejected;

            var key = new[] { KeyPlaceholder, KeyPlaceholder, KeyPlaceholder, KeyPlaceholder };
            var first = low;
            var second = high;
            var sum = DecryptSum;

            // Replays Store's 32 rounds backwards in reverse step order, so Load returns the value
            // last stored. Both loops must keep the same count.
            for (var round = 0; round != 32; round++)
            {
                second -= ((first << 4 ^ first >> 5) + first) ^ (sum + key[sum >> 11 & 3]);
                sum -= Delta;
                first -= ((second << 4 ^ second >> 5) + second) ^ (sum + key[sum & 3]);
            }

            for (var i = 0; i != 4; i++)
                key[i] = 0;

            // The cast to uint stops sign extension. Without it, first = -1 would set every upper
            // bit and wipe out second.
            var result = (ulong)second << 32;
            result |= (uint)first;
            return (long)result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Store(long value)
        {
            if (Assembly.GetCallingAssembly() != typeof(StateCipher).Assembly)
                return;

            if (!IsIntact())
                return;

            var key = new[] { KeyPlaceholder, KeyPlaceholder, KeyPlaceholder, KeyPlaceholder };
            // The low 32 bits go to first and the high 32 bits to second, matching how Load
            // reassembles them.
            var first = (int)value;
            var second = (int)(value >> 32);
            var sum = 0;

            for (var round = 0; round != 32; round++)
            {
                first += ((second << 4 ^ second >> 5) + second) ^ (sum + key[sum & 3]);
                sum += Delta;
                second += ((first << 4 ^ first >> 5) + first) ^ (sum + key[sum >> 11 & 3]);
            }

            for (var i = 0; i != 4; i++)
                key[i] = 0;

            low = first;
            high = second;
        }
    }

    sealed class NodeC
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Compute()
        {
            return Mix.XorOffset(HashOf(typeof(NodeF)),
                HashOf(typeof(NodeE)) ^ Mix.SubXor(HashOf(typeof(NodeC)), Mix.Fold(HashOf(typeof(NodeB)), NodeE.Compute())));
        }
    }

    /// <summary>
    /// unchecked lets every sum and difference wrap instead of throwing in a checked build.
    /// </summary>
    static class Mix
    {
        internal static int XorOffset(int value, int offset)
        {
            return value ^ unchecked(offset + 290778584);
        }

        internal static int SubXor(int left, int right)
        {
            return unchecked((left - 1535594949) ^ (right - 1664410792));
        }

        internal static int Fold(int left, int right)
        {
            return left ^ unchecked((right - 401005814) ^ (left - right));
        }
    }

    sealed class NodeD
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Compute()
        {
            return Mix.Fold(
                Mix.SubXor(HashOf(typeof(NodeC)), Mix.Fold(HashOf(typeof(NodeD)), HashOf(typeof(NodeA)))),
                NodeB.Compute());
        }
    }

    sealed class NodeE
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Compute()
        {
            return Mix.Fold(HashOf(typeof(NodeE)),
                Mix.XorOffset(HashOf(typeof(NodeD)),
                    Mix.SubXor(HashOf(typeof(NodeC)),
                        Mix.Fold(HashOf(typeof(NodeF)),
                            Mix.XorOffset(HashOf(typeof(NodeA)), HashOf(typeof(NodeB)))))));
        }
    }

    sealed class NodeF
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Compute()
        {
            return unchecked(Mix.Fold(
                Mix.XorOffset(NodeC.Compute() ^ 527758446, HashOf(typeof(NodeE))),
                Mix.SubXor(HashOf(typeof(NodeD)) ^ HashOf(typeof(NodeB)), -1944381475)));
        }
    }
}
