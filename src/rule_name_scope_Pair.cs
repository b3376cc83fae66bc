	/// <summary>
	/// Pairs a name with a scope string. Each read of Clone returns a new shallow copy made by
	/// MemberwiseClone.
	/// </summary>
	internal class rule_name_scope_Pair
	{
		public string Name;
		public string Scope;
	
		public rule_name_scope_Pair(string Name0, string Scope0)
		{
			Name = Name0;
			Scope = Scope0;
		}
		public rule_name_scope_Pair Clone
		{
			get
			{
				rule_name_scope_Pair varCopy = (rule_name_scope_Pair)MemberwiseClone();
	
				return varCopy;
			}
		}
	}
