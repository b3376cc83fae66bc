/// <summary>
/// Describes one output message with its file, category, code and severity flags, all fixed at
/// construction except Information, which CloneWithdifferentInformation changes only on a copy.
/// </summary>
internal sealed class OutputInfo
{
	public readonly string FileName;
	public readonly string Message;
	public readonly string Category;
	public readonly string Code;
	public readonly bool IsError;
	public readonly bool IsWarning;
	public readonly bool IsNote;
	public readonly bool IsHidden;
	public readonly bool IsFromProject;
	public string Information {get; private set;}

	public OutputInfo(string fileName, string message, string outputInformation, string category, string code, bool isError, bool isWarning, bool isNote, bool isHidden, bool isFromProject)
	{
		FileName = fileName;
		Message = message;
		Category = category;
		// The code is stored normalized, not as passed in.
		Code = TextUtil.Normalize(code);
		IsError = isError;
		Information = outputInformation;
		IsWarning = isWarning;
		IsNote = isNote;
		IsHidden = isHidden;
		IsFromProject = isFromProject;
	}

	public OutputInfo Clone {
		get {
			OutputInfo clone = (OutputInfo) MemberwiseClone();
			return clone;
		}
	}

	public static OutputInfo CloneWithdifferentInformation(OutputInfo source, string outputInformation) {
		var copy = source.Clone;
		copy.Information = outputInformation;
		return copy;
	}

	/// <summary>
	/// Uses the given text as the message and the current stage as Information; it is an error only
	/// when Module1.LegacyErrorFlag is non-zero, and every other flag is false.
	/// </summary>
	public static OutputInfo CreateForLegacyVBErrors(TreeError source, string information) {
		return new OutputInfo(source.FileName, information, Conversion.Current.CurrentStage, source.Category, source.Code, Module1.LegacyErrorFlag != 0, false, false, false, false);
	}
}
