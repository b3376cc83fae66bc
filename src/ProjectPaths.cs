using System.Collections.Generic;

class ProjectPaths	// paths
{
	/// <summary>
	/// Types are scanned only for a non-empty source path; otherwise Types stays null, which
	/// QualifyTypeReferences treats as nothing to do.
	/// </summary>
	public ProjectPaths( string sourcePath, int options, bool convertSourceToRelative, bool convertDestToRelative, bool createDirectory, string scripts )
	{
		SourcePath = sourcePath;
		ConvertSourceToRelative = convertSourceToRelative;
		ConvertDestToRelative = convertDestToRelative;
		CreateDirectory = createDirectory;
		this.scripts = scripts;

		if ( SourcePath.Length > 0 )
	{
		// The source path is passed as both arguments to the scanner.
		Types = TypeScanner.FindTypes( SourcePath, SourcePath, options );
	}
	}

	/// <summary>
	/// MemberwiseClone shares every field, so the type list is copied separately; without that,
	/// edits to the copy's Types would change this instance.
	/// </summary>
	public ProjectPaths DeepCopy   // deep copy
	{
		get
		{
			ProjectPaths p = (ProjectPaths)this.MemberwiseClone();
			p.Types = ListCopier.DeepCopy<CodeType>( Types, null );
			return p;
		}
	}

//*****************************************************************************

	public bool ConvertSourceToRelative;      // when true convert the source path to relative path
	public bool ConvertDestToRelative; // when true convert the destination paths to relative path
	public bool CreateDirectory;    // when true directory will be created
	public bool Enabled;
	public bool SpecialHandling;

	public string SourcePath = "";            // original source code location, as it was typed in the dialog
	private string destPath = "";     // path to write files to

	private string altDestPath = "";     // alternate path to write files to

	// the following list ends up being a combination of namespaces & classes/structs/interfaces
	public List<CodeType> Types;      // the classes, structs, & interfaces
	private string packageName = ""; // the package that will contain this class (if combining into one file)
	private string scripts = "";    // preconversion scripts (these apply for all folders & files)

	public string DestPath
{
	get
	{
		return destPath;
	}
	set
	{
		destPath = value;
	}
}
	public string AltDestPath
	{
		get
		{
			return altDestPath;
		}
		set
		{
			altDestPath = value;
		}
	}

	public string PackageName
	{
		get
		{
			return packageName;
		}
		set
		{
			packageName = value;
		}
	}

	public string Scripts
	{
		get
		{
			return scripts;
		}
		set
		{
			scripts = value;
		}
	}

//*****************************************************************************

	public void QualifyTypeReferences(ref string code, bool convertMembers)
	{
		if ( Types == null )
		{
			return;
		}

		// Steps run per type, each over the whole code, so later types see the replacements made
		// for earlier ones.
		foreach ( CodeType type in
			Types )
		{
			if ( !Keywords.IsKeyword( type.Name ) )
			{
				// if type isn't already preceded by "select "
				if ( CodeText.FindExactText( code, "select " + type.Name, 0, false, false ) == -1 )
				{
					// Every whole-word use is prefixed with the current-object reference; the next
					// two replacements then undo it inside angle brackets and right after the new
					// keyword.
					CodeText.ReplaceWord( ref code, type.Name, CodeContext.Current + "." + type.Name, true, false, true );
					CodeText.ReplaceText( ref code, "<" + CodeContext.Current + "." + type.Name + ">", "<" + type.Name + ">", true, false, true );
					CodeText.ReplaceWord( ref code, CodeContext.New + " " + CodeContext.Current + "." + type.Name, CodeContext.New + " " + type.Name, true, false, true );
				}
			}

			int currentIndex = -1;
			while ( ( currentIndex = CodeText.FindExactText( code, CodeContext.Current, currentIndex + 1, false, true ) ) > -1 )
			{
				// Cancellation returns at once, leaving code partly qualified.
				if ( App.Cancelled )
				{
					return;
				}

				int currentEnd;     // note: this value might change from being advanced

				currentEnd = currentIndex + CodeContext.Current.Length;
				MemberResolver.FixMemberAccess( ref code, CodeContext.Current, ref currentIndex, ref currentEnd, type.Scope, type.Members, type.Name, false, convertMembers, type.IsModule, type.IsStatic, false );
			}

			// Fix "super".Method() in java
			if ( App.SourceLanguage == Language.JavaCode )
			{
				int superIndex = -1;
				while ( ( superIndex = CodeText.FindExactText( code, "super", superIndex + 1, false, true ) ) > -1 )
				{
					if ( App.Cancelled )
					{
						return;
					}

					int superEnd;
					superEnd = superIndex + "super".Length;
					MemberResolver.FixMemberAccess( ref code, "super", ref superIndex, ref superEnd, type.Scope, type.Members, type.Name, false, convertMembers, type.IsModule, type.IsStatic, false );
				}
			}
			else
			{
				//  Fix .Item references
				int itemIndex = -1;
				while ( ( itemIndex = CodeText.FindExactText( code, CodeContext.ItemObject + ".Item", itemIndex + 1, false, true ) ) > -1 )
				{
					if ( App.Cancelled )
					{
						return;
					}

					int itemEnd;
					// The end is taken after the object name only, not after ".Item", so member
					// resolution starts at the dot.
					itemEnd = itemIndex + CodeContext.ItemObject.Length;
					MemberResolver.FixMemberAccess( ref code, CodeContext.ItemObject, ref itemIndex, ref itemEnd, type.Scope, type.Members, type.Name, false, convertMembers, type.IsModule, type.IsStatic, false );
				}
			}
		}
	}
}
