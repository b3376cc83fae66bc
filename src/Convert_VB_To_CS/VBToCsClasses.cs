using Microsoft.VisualBasic;
using static Common;
using Microsoft.CodeAnalysis.VisualBasic;
using Microsoft.CodeAnalysis.VisualBasic.Syntax;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using ZalbeVex;
using VB6_Compatibility;

// ReSharper disable PossibleNullReferenceException

namespace Convert_VB_To_CS
{
    public static partial class VbToCs
    {
    }
}
