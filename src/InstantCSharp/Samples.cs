using System;
using System.Collections.Generic;

namespace InstantCSharp //We recommend creating your own custom namespace here to avoid a namespace collision.
{
    static class Samples
    {
        public static void GetSourceAndTarget(string sampleStringValue, out string source, out string target)
        {
            source = "";
            target = "";

            Sample sample;
            if (!Enum.TryParse(sampleStringValue, out sample)) { return; }

            switch (sample)
            {
                case Sample.ArrayBasic:
                    source = ArrayBasicSource();
                    return;
                case Sample.ArrayBoundQueries:
                    source = ArrayBoundQueriesSource();
                    return;
                case Sample.ArrayReDim:
                    source = ArrayReDimSource();
                    return;
                case Sample.AssignmentVsEquality:
                    source = AssignmentVsEqualitySource();
                    return;
                case Sample.AttributesSample:
                    source = AttributesSource();
                    return;
                case Sample.ClassLevelDeclarations:
                    source = ClassLevelDeclarationsSource();
                    return;
                case Sample.ConditionalCompilation:
                    source = ConditionalCompilationSource();
                    return;
                case Sample.DateFunctions:
                    source = DateFunctionsSource();
                    return;
                case Sample.Enums:
                    source = EnumsSource();
                    return;
                case Sample.EventsAndDelegates:
                    source = EventsAndDelegatesSource();
                    return;
                case Sample.ForLoops:
                    source = ForLoopsSource();
                    return;
                case Sample.FunctionReturnStatements:
                    source = FunctionReturnStatementsSource();
                    return;
                case Sample.GarbageInput:
                    source = GarbageInputSource();
                    return;
                case Sample.GenericClasses:
                    source = GenericClassesSource();
                    return;
                case Sample.GenericMethods:
                    source = GenericMethodsSource();
                    return;
                case Sample.IfElse:
                    source = IfElseSource();
                    return;
                case Sample.IIf:
                    source = IIfSource();
                    return;
                case Sample.InheritanceKeywords:
                    source = InheritanceKeywordsSource();
                    return;
                case Sample.Interfaces:
                    source = InterfacesSource();
                    return;
                case Sample.LambdasTest:
                    source = LambdaSource();
                    return;
                case Sample.LineContinuations:
                    source = LineContinuationsSource();
                    return;
                case Sample.LinqSample:
                    source = LinqSource();
                    return;
                case Sample.LocalDeclarations:
                    source = LocalDeclarationsSource();
                    return;
                case Sample.LogicalExpressions:
                    source = LogicalExpressionsSource();
                    return;
                case Sample.MessageBoxes:
                    source = MessageBoxesSource();
                    return;
                case Sample.ModulePrefixing:
                    source = ModulePrefixingSource();
                    return;
                case Sample.MultiDeclarationLines:
                    source = MultiDeclarationLinesSource();
                    return;
                case Sample.MultiStatementLines:
                    source = MultiStatementLinesSource();
                    return;
                case Sample.NamedArguments:
                    source = NamedArgumentsSource();
                    return;
                case Sample.ObjectAndCollectionInitializers:
                    source = ObjectAndCollectionInitializersSource();
                    return;
                case Sample.OnErrorGoTo:
                    source = OnErrorGoToSource();
                    return;
                case Sample.OperatorOverloading:
                    source = OperatorOverloadingSource();
                    return;
                case Sample.OptionalParameters:
                    source = OptionalParametersSource();
                    return;
                case Sample.ParameterizedPropertiesSample:
                    source = ParameterizedPropertiesSource();
                    return;
                case Sample.Properties:
                    source = PropertiesSource();
                    return;
                case Sample.SelectCaseSample:
                    source = SelectCaseSource();
                    return;
                case Sample.StaticVariables:
                    source = StaticVariablesSource();
                    return;
                case Sample.StringFunctions:
                    source = StringFunctionsSource();
                    return;
                case Sample.StringLiterals:
                    source = StringLiteralsSource();
                    return;
                case Sample.TryCatchFinally:
                    source = TryCatchFinallySource();
                    return;
                case Sample.TypeComparisonAndCasting:
                    source = TypeComparisonAndCastingSource();
                    return;
                case Sample.UnmanagedDLLAccess:
                    source = UnmanagedDLLAccessSource();
                    return;
                case Sample.WhileLoops:
                    source = WhileLoopsSource();
                    return;
                case Sample.WithBlocks:
                    source = WithBlocksSource();
                    return;
                default:
                    return;
            }
        }

        private static string OnErrorGoToSource()
        {
            return @"Public Sub UnstructuredErrorHandlingExampleOne()

	On Error GoTo ErrorHandler

	'... <main logic>

	On Error Resume Next 'this won't be converted

	'... <more main logic>

	'turn off error handling:
	On Error GoTo 0

	'... <more main logic>

CleanUp:
	'... <cleanup code>
	Exit Sub

ErrorHandler:
	'... <error handling code>
	Exit Sub
End Sub

Public Sub UnstructuredErrorHandlingExampleTwo()

	'alternate error handlers case:
	If SomeSwitch Then
		On Error GoTo ErrorHandlerOne
	Else
		On Error GoTo ErrorHandlerTwo
	End If

	'... <main logic>

	Exit Sub

ErrorHandlerOne:
	If Err.Number = 10000 Then
		MsgBox (""error 10000"")
	End If
	Exit Sub

ErrorHandlerTwo:
	Resume Next 'this won't be converted

End Sub";
        }

        private static string GenericMethodsSource()
        {
            return @"Public Class Comparer
  Shared Function Compare(Of T)(ByVal Arg1 As T, Arg2 As T) As Short
    If Arg1.Ordinal = Arg2.Ordinal Then
      Return 0
    ElseIf Arg1.Ordinal < Arg2.Ordinal Then
      Return -1
    Else
      Return 1
    End If
  End Function
  Shared Function Compare(Of T1, T2)(ByVal Arg1 As T1, Arg2 As T2) As Short
    If Arg1.Ordinal = Arg2.Ordinal Then
      Return 0
    ElseIf Arg1.Ordinal < Arg2.Ordinal Then
      Return -1
    Else
      Return 1
    End If
  End Function
End Class

Public Class TestCompare
  Sub Test()
    Dim X As Short
    X = Comparer.Compare(Of Integer)(10, 20)
    X = Comparer.Compare(Of Integer, Date)(10, #1/1/2005#)
  End Sub
End Class";
        }

        private static string GenericClassesSource()
        {
            return @"Public Class GenericServer1 (Of SomeType)
End Class
Public Class GenericServer2 (Of SomeType As SomeBase)
End Class
Public Class GenericServer3 (Of SomeType As SomeBase, SomeOtherType)
End Class
Public Class GenericServer4 (Of SomeType As New)
End Class
Public Class GenericServer5 (Of SomeType As {Base1, Base2})
End Class
Public Class GenericServer6 (Of SomeType As {Base1, Base2}, SomeOtherType As New)
End Class
Public Class GenericServer7 (Of SomeType, SomeOtherType)
End Class
Public Class GenericServer8 (Of SomeType As {Base1, Base2}, SomeOtherType As {Base3, New})
End Class

Public Class GenericInstantiator
  Private GenericVariable1 As GenericServer1(Of Short) = New GenericServer1(Of Short)
  Private GenericVariable2 As New GenericServer2(Of TypeInheritingSomeBase)
  Private GenericVariable3 As GenericServer3(Of TypeInheritingSomeBase, Short)
End Class";
        }

        private static string OperatorOverloadingSource()
        {
            return @"Public Shared Narrowing Operator CType(ByVal X As SomeType) As SomeOtherType
  '...
End Operator
Public Shared Widening Operator CType(ByVal X As SomeOtherType) As SomeType
  '...
End Operator
Public Shared Operator Not(ByVal X As SomeType) As Boolean
  Return Not X.SomeBoolean
End Operator
Public Shared Operator Mod(ByVal X As SomeType, ByVal Y As Short) As Long
  Return X.Value Mod Y
End Operator
Public Shared Operator And(ByVal X As SomeType, ByVal Y As SomeType) As Integer
  Return X.SomeInteger And Y.SomeInteger
End Operator
Public Shared Operator Or(ByVal X As SomeType, ByVal Y As SomeType) As Integer
  Return X.SomeInteger Or Y.SomeInteger
End Operator
Public Shared Operator Xor(ByVal X As SomeType, ByVal Y As SomeType) As Integer
  Return X.SomeInteger Xor Y.SomeInteger
End Operator
Public Shared Operator +(ByVal X As SomeType, ByVal Y As SomeType) As Long
  Return X.Value + Y.Value
End Operator
Public Shared Operator -(ByVal X As SomeType, ByVal Y As SomeType) As Long
  Return X.Value - Y.Value
End Operator
Public Shared Operator *(ByVal X As SomeType, ByVal Y As SomeType) As Long
  Return X.Value * Y.Value
End Operator
Public Shared Operator /(ByVal X As SomeType, ByVal Y As SomeType) As Long
  Return X.Value / Y.Value
End Operator
Public Shared Operator &(ByVal X As SomeType, ByVal Y As SomeType) As String
  Return X.ToString() & Y.ToString()
End Operator
Public Shared Operator =(ByVal X As SomeType, ByVal Y As SomeType) As Boolean
  Return X.Value = Y.Value
End Operator
Public Shared Operator <>(ByVal X As SomeType, ByVal Y As SomeType) As Boolean
  Return X.Value <> Y.Value
End Operator
Public Shared Operator <(ByVal X As SomeType, ByVal Y As SomeType) As Boolean
  Return X.Value < Y.Value
End Operator
Public Shared Operator <=(ByVal X As SomeType, ByVal Y As SomeType) As Boolean
  Return X.Value <= Y.Value
End Operator
Public Shared Operator >(ByVal X As SomeType, ByVal Y As SomeType) As Boolean
  Return X.Value > Y.Value
End Operator
Public Shared Operator >=(ByVal X As SomeType, ByVal Y As SomeType) As Boolean
  Return X.Value >= Y.Value
End Operator
Public Shared Operator <<(ByVal X As SomeType, ByVal Y As Integer) As SomeType
  '...
End Operator
Public Shared Operator >>(ByVal X As SomeType, ByVal Y As Integer) As SomeType
  '...
End Operator";
        }

        private static string ParameterizedPropertiesSource()
        {
            return @"Public Property ParameterizedPropertyOne(ByVal i As Integer) As Integer
  Get
    Return y
  End Get
  Set
    y = value
  End Set
End Property
Public ReadOnly Property ParameterizedPropertyTwo(ByVal i As Integer) As Integer
  Get
    Return y
  End Get
End Property
Public WriteOnly Property ParameterizedPropertyThree(ByVal i As Integer) As Integer
  Set (ByVal ThisValue As Integer)
    y = ThisValue
  End Set
End Property

Public Sub CallProperties()
  x = ParameterizedPropertyOne(1)
  ParameterizedPropertyOne(1) = x
  x = ParameterizedPropertyTwo(1)
  ParameterizedPropertyThree(1) = x
End Sub";
        }

        private static string ConditionalCompilationSource()
        {
            return @"#Const TEST1 = True
#Const TEST2 = 2 'C# doesn't allow this

#If TEST1

#ElseIf y 'version 1 of '#ElseIf'

#Else

#EndIf

#If TEST1 Then

#ElseIf y Then 'version 2 of '#ElseIf'

#Else If Not y Then 'version 3 of '#ElseIf'

#Else

#End If";
        }

        private static string StringLiteralsSource()
        {
            return @"Dim sTest As String

'assign """" to sTest:
sTest = """"""""""""

'assign ""f"" to sTest:
sTest = """"""f""""""

'assign b ""a"" to sTest:
sTest = ""b """"a""""""

'assign ""a"" b to sTest:
sTest = """"""a"""" b""

'try string literals within method calls:
msgbox(""""""a"""" """""""" "" & """""""")
msgbox(""""""a"""""" & """""""")

'C# string literals:
sTest = ""\""
sTest = ""\\""
sTest = ""one\two\three""";
        }

        private static string TypeComparisonAndCastingSource()
        {
            return
@"x = CBool(y)
x = CInt ( CDbl ( z - 1 ) )
x = CUInt(z)
x = CDec(34.3)
x = CShort(34) + CShort(43)
x = CUShort(34)
x = CLng(344)
x = CULng(344)
x = CSng(34.44)
x = CChar(y)
x = CStr(y) & CStr(z)
x = CDate(y)
x = CByte(y)
x = CSByte(y)
x = CObj(y)

x = CType(y(1, 2), Integer)
x = CType(z, ULong)

'TypeOf vs GetType:
If TypeOf a Is b OrElse TypeOf (c(1)) Is d Then
	e = GetType(f)
	g = h.GetType()
End If";
        }

        private static string NamedArgumentsSource()
        {
            return @"Private Sub xx(a As Integer, b As Short, Optional c As Long = 0)
End Sub
Private Sub yy()
	xx (1, 2)
	xx (1, b := 2)
	xx (a := 1, b := 2)
	xx (b := 2, a := 1)

	xx (1, 2, 3)
	xx (1, 2, c := 3)
	xx (1, b := 2, c := 3)
	xx (a := 1, b := 2, c := 3)
	xx (a := 1, c := 3, b := 2)
	xx (b := 2, a := 1, c := 3)
	xx (b := 2, c := 3, a := 1)
	xx (c := 3, a := 1, b := 2)
	xx (c := 3, b := 2, a := 1)
End Sub";
        }

        private static string PropertiesSource()
        {
            return
@"Property x() As Integer
  Get
    Return 2
  End Get
  Set (ByVal var As Integer)
    z = var
  End Set
End Property

Public Class ClassWithIndexer
  Private x() As Integer
  Public Default ReadOnly Property Item(ByVal index As Integer) As Integer
    Get
       Return x(index)
    End Get
  End Property
End Class
Public Class UsingIndexerClass
  Public Sub UsingItem()
    Dim y As New ClassWithIndexer
    Dim z As Integer = y(3)
    Dim w As Integer = y.item(3)
  End sub
End Class";
        }

        private static string GarbageInputSource()
        {
            return
@"function   x%  (  y)
  diM  a,b  as  oBjEcT : dim   c  as   boolean
  'ancient VB1-era type specifiers:
  Dim d%
  Dim e$

  REM ancient VB comment format
  iF  c _
         THEN
    exit function
  END  if

end    FUNCTION";
        }

        private static string InheritanceKeywordsSource()
        {
            return
@"Public MustInherit Class A
  Protected MustOverride Sub x()
  Public MustOverride ReadOnly Property test1() As Integer
End Class

Public NotInheritable Class B : Inherits A
  Protected Overrides Sub x()
  End Sub
  Public Overrides ReadOnly Property test1() As Integer
    Get
      Return 1
    End Get 
  End Property
End Class

Public Class C
  Inherits A

  Protected Overrides NotOverridable Sub x()
  End Sub
  Public Overrides ReadOnly Property test1() As Integer
    Get
      Return 2
    End Get 
  End Property
End Class";
        }

        private static string DateFunctionsSource()
        {
            return
@"Public Sub ConvertDatePart()
	Dim t As Date = Now
	Dim x As Integer
	x = DatePart(DateInterval.Day, t)
	x = DatePart(DateInterval.Day, t, FirstDayOfWeek.Sunday)
	x = DatePart(DateInterval.Day, t, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)
End Sub

Public Sub ConvertDateDiff(Optional interval As DateInterval = DateInterval.Day)
	Dim d1 As Date = Now
	Dim d2 As Date = Now.AddDays(10)

	Dim diff As Long = DateDiff(interval, d1, d2)
	diff = DateDiff(""d"", d1, d2)
	diff = DateDiff(DateInterval.Day, d1, d2)
End Sub";
        }

        private static string ModulePrefixingSource()
        {
            return
@"Module ModuleTest
	Public Enum ModuleEnum
		ValueOne
		ValueTwo
	End Enum

	Public Structure ModuleStructure
		Public x As Integer
	End Structure

	Public Const ModuleConstant As Long = 100
	Public ModuleVariable As Short
	
	Public Sub ModuleMethod()
	End Sub
End Module";
        }

        private static string OptionalParametersSource()
        {
            return
@"Public Sub SubOne(ByVal x As Single, _
	Optional ByVal y As Integer = 1, _
	Optional ByVal z As Long = 2)
End Sub

Public Sub SubTwo(Optional ByVal x As Single = 3.5, _
	Optional ByVal y As Integer = 4)
End Sub";
        }

        private static string MultiDeclarationLinesSource()
        {
            return
@"Public Shared ReadOnly x, y As Double

Private Sub aa()
  Dim a As Integer, b As Integer
  Dim c, d As Integer
  Dim e, f As Short, g As Boolean
End Sub";
        }

        private static string MultiStatementLinesSource()
        {
            return
@"Public Sub MultiStatements()
  Dim i As Integer : Dim y As Integer
  i = i + y : y = i + y
End Sub";
        }

        private static string AssignmentVsEqualitySource()
        {
            return
@"Private Sub w(ByVal x As Boolean, ByVal i As Integer)
End Sub

Private Sub Test()
  Dim a, b, c As Boolean
  Dim i As Integer

  a = (b = c)

  If a = b Then
    For i = 1 To 10
      w(b = c, i)
    Next
  End If
End Sub";
        }

        private static string WithBlocksSource()
        {
            return
@"With x
	.y = 1
	With .z
		.w = 2
		With .r
			.q = 3
		End With
	End With
	.y = 4
End With";
        }

        private static string TryCatchFinallySource()
        {
            return
@"Private Sub aa()
	Try
		'...
		Exit Try
	Catch x As someexception
		'...
	Catch y As someexception When z = 1
		'...
	Finally
		'...
	End Try
End Sub";
        }

        private static string FunctionReturnStatementsSource()
        {
            return @"'Common VB6-style case (assigning to method name at end of method code):
Function Typical() As Short
	Typical = 2
End Function

'Another common VB6-style case (assigning to method name before end of method code):
Function Typical() As Short
	Typical = 2
	Foo()
End Function

ReadOnly Property PropertyReturningString() As String
	Get
		Dim expression As String

		'Case A - using method name as a temp variable:
		PropertyReturningString = expression

		'Case B - using method name as a temp variable
		'but exiting immediately:
		PropertyReturningString = expression
		Exit Property

		'Case C - good programming practice:
		Return expression

		'Case D - using method name as a temp variable
		'but ending immediately:
		PropertyReturningString = expression

	End Get
End Property

Function FunctionReturningString() As String

	Dim expression As String

	'bad practice - returning without specifying the return value:
	Exit Function

	'Case A - good programming practice:
	Return expression

	'Case B - using method name as a temp variable:
	FunctionReturningString = expression

	'Case C - using method name as a temp variable
	'but exiting immediately:
	FunctionReturningString=expression
	Exit Function

End Function";
        }
        private static string LineContinuationsSource()
        {
            return
@"Private x _
	As Integer

Friend Sub w()

	Dim t, c _
		As Boolean

	If t AndAlso _
		c _
		Then
		MsgBox(""t and c"")
	End _
		If

End Sub";
        }

        private static string ArrayReDimSource()
        {
            return
@"Private w(,) As Boolean
Private Const a As Integer = 1
Private Const b As Integer = 1

Private Sub aa()
  Dim x() As Integer
  Dim e As Integer = 3

  ReDim  x ( e)

  ReDim Preserve x(3)

  ReDim Preserve w(a, b)

  ReDim x(UBound(x) + 1)

  Erase x

End Sub";
        }

        private static string StringFunctionsSource()
        {
            return
@"Friend Sub TestSub()
	Dim x As Integer
	Dim y, z1, z2, z3, z4 As String
	y = LCase(y)
	y = Left(y, 2)
	y = LTrim(y)
	y = Mid(y, 3, 2)
	y = Mid(y, 3)
	y = Replace(y, z1, z2)
	y = Replace(y, Replace(z1, z2, z3), z4)
	y = Right(y, 2)
	y = RTrim(y)
	y = Trim(y)
	y = Trim(Left(Right(LCase(y), 3), 2))
	y = UCase(y)
	x = InStr(y, z1)
End Sub";
        }

        private static string StringFunctionsTarget()
        {
            return
@"internal void TestSub()
{
	int x = 0;
	string y = null;
	string z1 = null;
	string z2 = null;
	string z3 = null;
	string z4 = null;
	y = y.ToLower();
	y = y.Substring(0, 2);
	y = y.TrimStart(' ');
	y = y.Substring(2, 2);
	y = y.Substring(2);
	y = y.Replace(z1, z2);
	y = y.Replace(z1.Replace(z2, z3), z4);
	y = y.Substring(y.Length - 2);
	y = y.TrimEnd(' ');
	y = y.Trim(' ');
	y = y.ToLower().Substring(y.ToLower().Length - 3).Substring(0, 2).Trim(' ');
	y = y.ToUpper();
	x = y.IndexOf(z1) + 1;
}";
        }

        private static string SelectCaseSource()
        {
            return @"Select Case z
Case 1
	CaseOneLogic()
Case 2
	CaseTwoLogic()
Case 3, 4
	CaseThreeAndFourLogic()
Case Is = 5
	CaseFiveLogic()
Case Else
	DefaultLogic()
End Select

Select Case x
Case 1 To 2
	'...
Case Is > 3,Is < 5, Is = 6, Is <> 7
	'...
Case 8, 9, 10
	'...
Case 11
	'...
Case 12, 13 To 14, Is >= 15, 16
	'...
Case Else
	'...
End Select

Select Case x
Case 1
	caseonelogic()
Case 2
	Select Case y
	Case y1
		y1logic()
	Case y2
		y2logic()
	Case Else
		defaultlogic()
	End Select
Case 3
	casethreelogic()
End Select";
        }

        private static string AttributesSource()
        {
            return @"<Serializable()> _
Public MustInherit Class CoreObject

  <NonSerialized()>Private miTestInt As Integer

  <DebuggerHidden()> Public Sub Mask1()
  End Sub

  <Obsolete()> _
  Public Sub Mask2()
  End Sub

  Public Function TestReturnValueAttribute() As <ReturnAttribute> Integer
  End Function

  Public Sub TestParameterAttribute(<xyz> ByVal x As Integer)
  End Sub

End Class";
        }

        private static string EventsAndDelegatesSource()
        {
            return
@"Public Class DelegateServer
	Public Event DoubleClick(ByVal member As MemberNode)
	Public Event PageRefresh(sender As Object, e As System.EventArgs)
End Class

Public Class DelegateClient
	Private WithEvents x As DelegateServer
	
	Private Sub z1(ByVal member As MemberNode) Handles x.DoubleClick
	End Sub
	
	Private Sub z2(sender As Object, e As System.EventArgs) Handles x.PageRefresh
	End Sub
End Class

''''''''''''''''''''''''''''''''''''

Public Class Test

	Public Delegate Function TestDelegate(ByVal y As Integer) As String

	Private Sub abc(td As TestDelegate)
		'...
	End Sub

	Private Sub xyz()

		Dim zz As TestDelegate
		zz = AddressOf SomeMethod
		abc(zz)
		abc(AddressOf SomeMethod)

		AddHandler ControlA.Click, New ControlA.SomeEventHandler(AddressOf ControlA_Click)
		'have the option of not specifying the event delegate:
		AddHandler ControlB.Click, AddressOf ControlB_Click

	End Sub

	Private Sub ControlA_Click(sender As Object, e As ControlA.SomeEventArgs)
	End Sub
	Private Sub ControlB_Click(sender As Object, e As ControlB.SomeEventArgs)
	End Sub

End Class";
        }

        private static string UnmanagedDLLAccessSource()
        {
            return @"Private Declare Function A Lib ""kernel32"" Alias ""AA""(ByRef x As String, ByRef y As String, ByRef z As String) As Integer
Private Declare Auto Function B Lib ""kernel32"" Alias ""BB""(ByVal lpApplicationName As String, ByVal lpKeyName As String, ByVal lpString As String, ByVal lpFileName As String) As Integer
Private Declare Sub C Lib ""kernel32"" Alias ""CC""(ByVal lpApplicationName As String, ByVal lpKeyName As String, ByVal lpString As String, ByVal lpFileName As String)
Private Declare Unicode Sub D Lib ""kernel32"" Alias ""DD""(ByVal lpApplicationName As String, ByVal lpKeyName As String, ByVal lpString As String, ByVal lpFileName As String)
Private Declare Function E Lib ""kernel32""(ByVal lpApplicationName As String, ByVal lpKeyName As String, ByVal lpString As String, ByVal lpFileName As String) As Integer
Public  Declare  Function  F  Lib ""kernel32""( ByVal lpApplicationName As String, ByVal lpKeyName As String, ByVal lpString As String, ByVal lpFileName As String) As Integer()

Function Test() As Integer
  return A(x, y, z)
End Function";
        }

        private static string IIfSource()
        {
            return
@"Public Sub IIfTest()
  Dim s1, s2, s3, s4 As String
  Dim b1, b2 As Boolean
  s1 = IIf(b1, s2, s3)
  s1 = IIf(b1, IIf(b2, s2, s3), s4)
  s1 =  IIf ( b1 OrElse b2 ,  s2 ,  s3 )
End Sub";
        }

        private static string IfElseSource()
        {
            return
@"If a Then
	'...
ElseIf b Then
	'...
Else
	If c Then
		'...
	End If

	If d Then x = 2

	If e Then Exit Function

	'VB allows omission of 'Then':
	If f
		'...
	End If

	'sloppy coding case:
	Dim x As Integer
	If True Then x = 1 Else If False Then x = 2 Else x = 3
End If";
        }

        private static string MessageBoxesSource()
        {
            return
@"MsgBox(text, MsgBoxStyle.Information Or MsgBoxStyle.YesNo Or MsgBoxStyle.DefaultButton1)
MsgBox(text, MsgBoxStyle.Information Or MsgBoxStyle.YesNo Or MsgBoxStyle.DefaultButton1, title)
If MsgBox(text, MsgBoxStyle.Exclamation Or MsgBoxStyle.YesNoCancel, title) = MsgBoxResult.Cancel Then
End If
MsgBox(text)
MsgBox(text,,title)";
        }

        private static string InterfacesSource()
        {
            return
@"Public Interface TestInterface
	Event InterfaceEvent As EventHandler
	Sub InterfaceSub()
	Function InterfaceFunction() As Short
	ReadOnly Property InterfaceProperty() As Integer
End Interface

Public Class UseInterface
	Implements TestInterface

	Public Event InterfaceEvent As EventHandler Implements TestInterface.InterfaceEvent

	Public Sub InterfaceSub() Implements TestInterface.InterfaceSub
	End Sub

	Public Function InterfaceFunction() As Short Implements TestInterface.InterfaceFunction
		Return 1
	End Function

	Public ReadOnly Property InterfaceProperty() As Integer Implements TestInterface.InterfaceProperty
		Get
			Return 2
		End Get
	End Property
End Class";
        }

        private static string LogicalExpressionsSource()
        {
            return
@"Private Function M1(ByVal b1 As Boolean, ByVal b2 As Boolean, ByVal b3 As Boolean) As Boolean
  Return True
End Function
Private Function M2(ByVal b1 As Boolean) As Boolean
  Return True
End Function

Private Sub Testing()
  Dim b1, b2, b3 As Boolean
  Dim o1, o2 As Object
  Dim i1 As Integer

  If b1 OrElse b2 Then
  End If
  If b1 AndAlso b2 Then
  End If

  If Not o1 Is Nothing Then
  End If
  If (o1 Is Nothing OrElse Not (True AndAlso False) XOR b1) Then
  End If
  If Not o1 Is Nothing OrElse Not o2 Is Nothing Then
  End If
  If o1 IsNot Nothing Then
  End If

  b1 = M1(b1, b2, Not o1 Is Nothing)
  b1 = M1(b1, Not o1 Is Nothing, b2)
  b1 = M1(Not o1 Is Nothing, b1, b2)
  b1 = Not M1(b1, b2, b3)
  b1 = Not M1(b1, b2, b3) OrElse Not M1(b1, Not b2, b3)
  If Not i1 = 2 Then
  End If
  If Not i1 = 2 + 3 Then
  End If
  b1 = Not b2
  b1 = Not (b2)
  b1 = M1(b1, b2, Not b3)
  b1 = M1(b1, Not b2, b3)
  b1 = M1(Not b1, b2, b3)
  b1 = M2(Not b1)
  b1 = M2(Not M1(b1, b2, o1 Is o2 OrElse Not b1 And b2))
  If o1 Is o2 Then
  End If
End Sub";
        }

        private static string EnumsSource()
        {
            return
@"	Public Enum TabSequence As Short
		ATab = 0
		BTab
		CTab
		DTab
		ETab
	End Enum

	Public   Enum  FormMode

		EditMode
		NewMode

		CopyMode

	End Enum";
        }

        private static string LambdaSource()
        {
            return @"Public Sub LambdaSamples()
	PrintMatchingNumbers(1, 10, Function(i) (i Mod d) = 0)

	Dim v1 As Func(Of topic, Boolean) = Function(tp)
		If tp.client_id.HasValue AndAlso tp.topic_name IsNot Nothing Then
			If tp.topic_name.Length > 0 AndAlso tp.client_id.Equals(selectedclient) Then
				Return True
			End If
		End If
		Return False
	End Function

	foo1 = Function(text As String) text.Length

	foo2 = Foo(Function(e)
		e.Bar1()
		Return e.Bar2()
	End Function)

	Foo(Sub(i) i += 1)
End Sub";
        }

        private static string LinqSource()
        {
            return @"Public Sub Linqsamples()
	Dim payingCustomers = From c In db.Customers
	                      Where c.Orders.Count > 0
	                      Select c.Email, c.Name

	Dim q = From c In categories , p In products
	        Where c.CategoryID = p.CategoryID
	        Group p By c.CategoryName Into g = Group
	        Select New With {Key .cgname = CategoryName, Key .prdcts = g}

	Dim numbers() As Integer = { 5, 4, 1, 3, 9, 8, 6, 7, 2, 0 }
	Dim numberGroups = From n In numbers
	                   Group n By GroupKey = n Mod 5 Into g = Group
	                   Select New With {Key .Remainder = GroupKey, Key .Numbers = g}
End Sub";
        }

        private static string ObjectAndCollectionInitializersSource()
        {
            return @"Public Sub ObjectAndCollectionInitializers()
	Dim foo1 = New Person() With {.Name = s1, .Surname = s2}

	Dim foo2 = New With {Key .Name = s, Key .Area = 458}

	Dim foo3 = New Rectangle With {.P1 = New Point With {.X = 0, .Y = 1}, .P2 = New Point With {.X = 2, .Y = 3}}

	Dim fooArray = { a,b,c }
	Dim matrix = { { 1, 2, 3 }, { 4, 5, 6 } }

	Dim digits As New List(Of Integer)() From {0, 1, 2, 3, 4, 5, 6, 7, 8, 9}
End Sub";
        }

        private static string ArrayBoundQueriesSource()
        {
            return
@"Private Sub z()
  Dim x() As Integer = {1,2}
  Dim y As Integer
  y = UBound(x)
  y = UBound ( x )
  y = LBound (x, 3 )
End Sub";
        }

        private static string ClassLevelDeclarationsSource()
        {
            return
@"Public Readonly A As Short
Public Shared B As Short
Public Shared Readonly C As Short
Public Readonly Shared D As Short
Public Shared E, F As Short
Private G As List(Of Integer) = New List(Of Integer)()
Friend H As Integer = 4
Public Const I As Integer = 1
Protected Friend J As Double";
        }

        private static string LocalDeclarationsSource()
        {
            return
@"Private Sub AA()
  Dim A As Short
  Dim  B As List(Of Integer) = New List(Of Integer)()
  Dim C As Integer = 4
  Const D As Integer = 1
  Dim E As Double
End Sub";
        }

        private static string WhileLoopsSource()
        {
            return
@"Private Sub LoopTest()
  Dim o1 As Object
  While Not (o1 Is Nothing)
    Continue While
    '...
    Exit While
  End While

  Dim x, y As Integer
  Do While x < y
    '...
    Exit Do
  Loop

  Do
    '...
  Loop While x < y

  Do
    '...
    Exit Do
  Loop Until x > y

  Do Until x = y
    '...
  Loop
End Sub";
        }

        private static string ForLoopsSource()
        {
            return
@"Friend Sub LoopTest()
  Dim i As Integer
  For i = 1 To 9
  Next i

  For j As Short = 1 To 9
  Next j

  Dim a, b As Integer
  For i = (a + b) To 0 Step -1
    '...
    Exit For
  Next

  For Each aa As String In bb
    '...
    Continue For
  Next aa

End Sub";
        }

        private static string StaticVariablesSource()
        {
            return @"Public Class X
	Private Sub A()
		Static x As Integer
		Static y As Integer
	End Sub

	'Static local variables in Shared methods should convert to C# static variables:
	Private Shared Sub B()
		Static z As Integer
	End Sub
End Class

Friend Class Y
	Private Sub C()
		Static x As Integer
	End Sub
End Class";
        }

        private static string ArrayBasicSource()
        {
            return
@"Friend x1() As Integer
Public x2(,) As Integer
Private x3()() As Integer

Private Function ReturnsIntegerArray() As Integer()
  Return New Integer() {1, 2, 3}
End Function

Private Sub A(ByVal p1() As Integer, _
			ByVal p2(,) As Integer, _
			ByVal p3()() As Integer)

  Dim i1 As Integer = 0
  Dim z1() As Integer
  Dim z2(,) As Integer
  Dim z3()() As Integer
  Dim z4() As Integer = {1, 2, 3}
  Dim z5 As Integer()
  Dim z6 As Integer(,)
  Dim z7 As Integer()()
  Dim z8(1) As Integer
  Dim z9(1, 2) As Integer
  Dim z10(1)() As Integer

  'play with local arrays:
  z1(1) = 1
  z2(1, 2) = i1
  z3(1)(2) = i1
  i1 = z1(1)
  i1 = z2(1, 2)
  i1 = z3(1)(2)
  Dim s1() As String
  Dim s2()() As String
  s1 = New String() {""a"", ""b""}
  s2 = New String(1)() {}

  'play with class-level arrays:
  x1(1) = i1
  x2(1, 2) = i1
  x3(1)(2) = i1
  i1 = x1(1)
  i1 = x2(1, 2)
  i1 = x3(1)(2)

  'play with array parameters:
  p1(1) = i1
  p2(1, 2) = i1
  p3(1)(2) = i1
  i1 = p1(1)
  i1 = p2(1, 2)
  i1 = p3(1)(2)

End Sub";
        }
    }
}
