using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;

internal sealed class PartialClassInfo
{
    private readonly string typeName;
    private readonly string baseTypeName;
    private readonly string namespaceName;
    private readonly string sourceFile;
    private readonly int lineNumber;
    private readonly bool isShared;
    private readonly bool isNested = false;
    private readonly bool strictMode;


    public PartialClassInfo(string typeName, string baseTypeName, string namespaceName, string sourceFile, int lineNumber, bool isShared, bool isNested, bool strictMode)
    {
        this.typeName = typeName;
        this.baseTypeName = baseTypeName;
        this.namespaceName = namespaceName;
        this.sourceFile = sourceFile;
        this.lineNumber = lineNumber;
        this.isShared = isShared;
        this.isNested = isNested;
        this.strictMode = strictMode;
    }
}
