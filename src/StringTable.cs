using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

internal static partial class StringTable
{
    static int Xorshift;
    static byte[] cachekey;
    static int count;
    static Dictionary dictionary;
    static Map32bitHelper reader;
    static int position;
    static short header;
    static CallerOrigin callerOrigin;
    static byte[] metaData;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static StringTable()
    {
        // 9 is doubled to 18, and doubling from 16 rounds that up, so the table starts with 32
        // buckets.
        dictionary = new Dictionary(9);

        // Frame offset 1 cause we want to look at the caller
        var stackTrace = new StackTrace(1, false);
        // GetFrame gives null when the stack has no frame at that depth; a null frame leads to the
        // Unknown branch.
        var frame = stackTrace.GetFrame(0);

        var hash = 1633498412;
        var method = frame == null ? null : frame.GetMethod();

        if (frame != null)
            hash ^= 314179584;

        var declaringType = method == null ? null : method.DeclaringType;
        // The branches exclude each other and the static constructor runs once, so callerOrigin
        // ends with exactly one flag.
        if(declaringType == typeof(RuntimeMethodHandle))
        {
            callerOrigin = CallerOrigin.Error | callerOrigin;
            hash ^= 807;
        }
        else if(declaringType == null)
        {
            hash ^= 37046;
            callerOrigin |= CallerOrigin.Unknown;
        }
        else if(declaringType.Assembly != typeof(StringTable).Assembly)
        {
            callerOrigin = CallerOrigin.OtherAssembly | callerOrigin;
            hash ^= 724202217;
        }
        else
        {
            callerOrigin = CallerOrigin.ThisAssembly | callerOrigin;
            hash ^= 24036;
        }
        // count is still zero here, so it ends equal to hash.
        count += hash;
    }

    /// <summary>
    /// Reads little-endian integers; the 4-byte buffer allows FillBuffer at most 4 bytes.
    /// </summary>
    sealed class Map32bitHelper
    {
        Stream stream;
        byte[] buffer;

        public Map32bitHelper(Stream stream)
        {
            this.stream = stream;
            buffer = new byte[4];
        }

        public Stream BaseStream()
        {
            return stream;
        }

        public short ReadInt16()
        {
            FillBuffer(2);
            // A set high bit in the second byte makes the result negative, and a negative entry
            // count makes the loading loop run zero times.
            return (short)(buffer[0] | buffer[1] << 8);
        }

        public int ReadInt32()
        {
            FillBuffer(4);
            return
                buffer[0] |
                buffer[1] << 8 |
                buffer[2] << 16 |
                buffer[3] << 24;
        }

        void ThrowEndOfStream()
        {
            throw new EndOfStreamException();
        }

        void FillBuffer(int numBytes)
        {
            var offset = 0;
            var read = 0;

            if(numBytes == 1)
            {
                read = stream.ReadByte();

                if(read == -1)
                    ThrowEndOfStream();

                buffer[0] = (byte)read;
                return;
            }

            // Stream.Read may return fewer bytes than asked, so reading repeats until numBytes are
            // in; 0 means the stream ended early.
            do
            {
                read = stream.Read(buffer, offset, numBytes - offset);

                if(read == 0)
                    ThrowEndOfStream();

                offset += read;
            }
            while(offset < numBytes);
        }

        /// <summary>
        /// The field is cleared before closing, so a second Close does nothing; any read after
        /// Close throws.
        /// </summary>
        public void Close()
        {
            var x = stream;
            stream = null;
            x?.Close();

            buffer = null;
        }

        /// <summary>
        /// Unlike FillBuffer, a short stream does not throw: asking 10 bytes with 6 left returns a
        /// 6-byte array.
        /// </summary>
        public byte[] ReadBytes(int length)
        {
            if(length < 0)
                throw new ArgumentOutOfRangeException();

            var bytes = new byte[length];
            var total = 0;

            do
            {
                // Passing the remaining length as count keeps total + length within the array.
                var read = stream.Read(bytes, total, length);

                if(read == 0)
                    break;

                total += read;
                length -= read;
            }
            while(length > 0);

            if(total != bytes.Length)
            {
                var copy = new byte[total];
                Buffer.BlockCopy(bytes, 0, copy, 0, total);
                bytes = copy;
            }

            return bytes;
        }
    }

    /// <summary>
    /// Open addressing with linear probing. Bucket counts stay powers of two, since slots come from
    /// id &amp; (capacity - 1). An empty slot is one whose Value is null, so values must not be
    /// null.
    /// </summary>
    [DefaultMember(MemberDefault)]
    internal sealed class Dictionary
    {
        const string MemberDefault = "Item";
        Key[] buckets;

        internal struct Key
        {
            public int Id;
            public string Value;
        }
        int count;

        public Dictionary()
        {
            var capacity = 16;
            buckets = new Key[capacity];
        }

        public Dictionary(int capacity)
        {
            const int minimumCapacity = 16;
            var request = minimumCapacity;
            capacity <<= 1;

            // request > 0 stops the doubling once it overflows to a negative value; the next check
            // falls back to 16.
            while(request < capacity && request > 0)
                request <<= 1;

            if(request < 0)
                request = minimumCapacity;

            buckets = new Key[request];
        }
        public int Size()
        {
            return count;
        }
        void Resize()
        {
            var oldKeys = buckets;
            var oldCapacity = oldKeys.Length;

            // Doubling keeps the capacity a power of two; if it overflows, the table stays as it
            // is.
            var newCapacity = oldCapacity * 2;

            if((newCapacity <= 0))
                return;

            var newKeys = new Key[newCapacity];

            // Entries are placed again under the wider mask, and count is rebuilt from what was
            // moved.
            var count = 0;
            for(var x = 0; x < oldCapacity; x++)
                if(oldKeys[x].Value != null)
                {
                    var val = oldKeys[x].Value;
                    var identifier = oldKeys[x].Id;

                    var slot = identifier & (newCapacity - 1);

                    while(true)
                    {
                        if(newKeys[slot].Value == null)
                        {
                            newKeys[slot].Value = val;
                            newKeys[slot].Id = identifier;
                            ++count;
                            break;
                        }

                        if(++slot >= newCapacity)
                            slot = 0;
                    }
                }

            buckets = newKeys;
            this.count = count;
        }

        public string Get(int identifier)
        {
            var slots = buckets;
            var capacity = slots.Length;

            var currentSlot = identifier & (capacity - 1);

            string result = null;

            // Set keeps about half the slots empty, so the probe reaches an empty slot.
            while(true)
            {
                // Testing the id first is harmless for id 0: an empty slot has Id 0 but a null
                // Value, the same as not found.
                if(slots[currentSlot].Id == identifier)
                {
                    result = slots[currentSlot].Value;
                    break;
                }

                if(slots[currentSlot].Value == null)
                    break;

                if(++currentSlot >= capacity)
                    currentSlot = 0;
            }

            return result;
        }

        public void Set(int identifier, string value)
        {
            var slots = buckets;
            var capacity = slots.Length;

            var half = capacity >> 1;

            var currentSlot = identifier & (capacity - 1);

            while(true)
            {
                var slotId = slots[currentSlot].Id;
                var empty = slots[currentSlot].Value == null;

                // A matching id overwrites the value and leaves count as it is; only a new id is
                // counted.
                if(slotId == identifier || empty)
                {
                    slots[currentSlot].Value = value;

                    if(empty)
                    {
                        slots[currentSlot].Id = identifier;
                        ++count;

                        // More than half full triggers doubling: with 32 buckets, the 17th id
                        // grows the table to 64.
                        if(count > half)
                            Resize();
                    }

                    break;
                }

                if(++currentSlot >= capacity)
                    currentSlot = 0;
            }
        }
    }
}
