using System;

internal static partial class IntegrityMesh
{
    // NodeA.Compute() for the shipped node types.
    const int Sealed = 334397092;

    // FNV-1a over the type's full name: the same in every run.
    static int HashOf(Type type)
    {
        var hash = -2128831035;
        // Mixes each UTF-16 char whole, not its bytes; unchecked lets the product wrap even in
        // checked builds.
        foreach(var c in type.FullName)
            hash = unchecked((hash ^ c) * 16777619);
        return hash;
    }

    static bool IsIntact()
    {
        return NodeA.Compute() == Sealed;
    }
}
