	/// <summary>
	/// Holds the progress of option parsing for one owning GrammarContext: nesting level, seen
	/// flags, token-option count and the last option name. Clone gives a shallow copy that shares
	/// the same owner.
	/// </summary>
	internal class OptionsState_Renamed
	{
		public GrammarContext owner;
		public bool defaultOutputNode = false;
	
		public int blockLevel = 0;
		public bool firstOptionSeen = false;
		public int numTokenOptions = 0;
		public string lastOptionSeen = "";
		public bool optionsClosed;
	
		public OptionsState_Renamed(GrammarContext owner0)
		{
			owner = owner0;
		}
	
		public OptionsState_Renamed Clone
		{
			get
			{
				OptionsState_Renamed varCopy = (OptionsState_Renamed)MemberwiseClone();
	
				return varCopy;
			}
		}
	}
