/*
 * Records which kind of code first touched this class, once per application domain. The static
 * constructor looks at the frame of the caller that set it off, sets one caller flag and adds a
 * token for that case to _callerToken. DecodeString, which the settings properties call for their
 * keys, throws NotSupportedException for every id. EntryTable and BinaryStreamReader are nested
 * helpers, and the constructor creates only the table.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static partial class IntegrityGuard
{
    /// <summary>
    /// Built by the static constructor with capacity 97, which the EntryTable constructor rounds up
    /// to 256 slots.
    /// </summary>
    private static EntryTable entryTable;

    private static BinaryStreamReader streamReader;

    private static byte[] payload;

    private static short payloadVersion;

    private static int payloadLength;

    private static byte[] keyBytes;

    private static int keyOffset;

    private static int _callerToken;

    private static CallerFlags _callerFlags;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static IntegrityGuard()
    {

        entryTable = new EntryTable(97);

        int skipFrames = 1;

        // With one frame skipped, the trace starts at the caller of this constructor. After
        // skipFrames drops to 0, GetFrame(0) is that caller, and frame is null when no such frame
        // exists.
        StackTrace stackTrace = new StackTrace(skipFrames, false);

        skipFrames--;

        StackFrame frame = stackTrace.GetFrame(skipFrames);

        // Each branch below XORs the token with its own constant, so the value added to
        // _callerToken differs by case.
        int genuineToken = 188195537 ^ 314203620;

        MethodBase methodBase = frame == null ? null : frame.GetMethod();

        if (frame != null)
        {
            genuineToken ^= 314179584;
        }

        Type type = methodBase == null ? null : methodBase.DeclaringType;
        if (type == typeof(RuntimeMethodHandle))
        {
            genuineToken ^= 807 + skipFrames;

            _callerFlags |= CallerFlags.RuntimeHandle;

        }
        else if (type == null)
        {
            genuineToken ^= 37046;
            _callerFlags |= CallerFlags.NoCaller;
        }
        else if (type.Assembly != typeof(IntegrityGuard).Assembly)
        {
            genuineToken ^= 724202217;
            _callerFlags |= CallerFlags.ForeignAssembly;
        }
        else
        {
            genuineToken ^= 24036 - skipFrames;
            _callerFlags |= CallerFlags.OwnAssembly;
        }
        // Added rather than assigned. The static constructor runs only once, so this is the only
        // addition made here.
        _callerToken += genuineToken;
    }

    /// <summary>
    /// The string table that these ids index is not part of this source, so nothing is decoded.
    /// </summary>
    internal static string DecodeString(int id)
    {
        throw new NotSupportedException("The string table for id " + id + " is not part of this source.");
    }

    /// <summary>
    /// Powers of two so they can be combined with |=. The constructor's four branches exclude each
    /// other, so it sets exactly one flag.
    /// </summary>
    [Flags]
    internal enum CallerFlags
    {
        RuntimeHandle = 1,
        NoCaller = 2,
        ForeignAssembly = 4,
        OwnAssembly = 8
    }


    [DefaultMember("Item")]
    internal sealed class EntryTable
    {
        private Slot[] _slots;

        private int _valueCount;

        public EntryTable()
        {
            _slots = new Slot[16];
        }

        /// <summary>
        /// Sizes the slot array to a power of two at least twice the capacity, starting from 16.
        /// For 97, capacity becomes 194 and size goes 16, 32, 64, 128, 256. If doubling pushes size
        /// past int.MaxValue it wraps negative, the loop stops and size falls back to 16.
        /// </summary>
        public EntryTable(int capacity)
        {
            int size = 16;

            capacity <<= 1;

            for (; (size < capacity) && (size > 0); size <<= 1)
            {
            }

            if (size < 0)
            {
                size = 16;
            }

            _slots = new Slot[size];
        }

        internal struct Slot
        {
            public int Hash;
            public string Key;
        }
    }

    private sealed class BinaryStreamReader
    {
        private Stream _stream;

        private byte[] _buffer;

        public BinaryStreamReader(Stream stream)
        {

            _stream = stream;
            // A four-byte buffer allocated once per reader; the stream is kept as passed.
            _buffer = new byte[4];
        }
    }
}
