/// <summary>
/// Holds the context passed to error handling: the source text, its converted form and the
/// enclosing method name, plus an input position and two break flags. The three-argument
/// constructor leaves the position at zero and both flags false.
/// </summary>
class ErrorHandlerParams
{
	public string originalText;
	public string convertedText;
	public string enclosingMethodName;
	public int inputStringIndex;
    public int inputCharIndex;
	public bool was_broken_at_previous;
	public bool breaksOccurred;

	public ErrorHandlerParams(string text0, string text, string method)
   {
	   originalText = text0;
	   convertedText = text;
	   enclosingMethodName = method;
   }

	public ErrorHandlerParams(string text0, string text, string method, int inputStringIndex, int inputCharIndex, bool was_broken, bool broke)
   {
	   originalText = text0;
	   convertedText = text;
	   enclosingMethodName = method;
	   this.inputStringIndex = inputStringIndex;
       this.inputCharIndex = inputCharIndex;
	   was_broken_at_previous = was_broken;
	   breaksOccurred = broke;
   }
}
