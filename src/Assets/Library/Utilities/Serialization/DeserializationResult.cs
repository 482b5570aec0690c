/*
 * Pairs a DeserializeResultType outcome with the untyped deserialized data.
 */
using System;

namespace sydaVio.Utils.Serializations
{
    [Serializable]
    public struct DeserializeResult
    {
        public DeserializeResultType Type;
        public object Data;
    }
}
