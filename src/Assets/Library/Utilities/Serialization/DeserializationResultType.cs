namespace sydaVio.Utils.Serializations
{
    public enum DeserializeResultType
    {
        FileNotFound,// File with specified path doesn't exist.
        FileEmpty,// File exists but don't have any data in it.
        Success// Deserialization Success!
    }
}
