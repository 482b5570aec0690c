using System;
using System.Text;

internal static partial class StringTable
{
    const string TableResource = "sydaVio.f.table";

    [Flags]
    enum CallerOrigin
    {
        Error = 1,
        Unknown = 2,
        OtherAssembly = 4,
        ThisAssembly = 8
    }

    // Table layout: Int16 number of entries, then each entry: Int32 id, Int32 byte count, UTF-8 bytes.
    internal static string ElementAt(int id)
    {
        // The whole table is read on the first call and the stream closed; later calls only look
        // ids up.
        if(reader == null)
        {
            reader = new Map32bitHelper(typeof(StringTable).Assembly.GetManifestResourceStream(TableResource));
            header = reader.ReadInt16();

            for(position = 0; position < header; position++)
            {
                var key = reader.ReadInt32();
                var length = reader.ReadInt32();
                dictionary.Set(key, Encoding.UTF8.GetString(reader.ReadBytes(length)));
            }

            reader.Close();
        }

        // An id absent from the table gives null.
        return dictionary.Get(id);
    }
}
