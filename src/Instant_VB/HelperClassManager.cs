/*
 * Tracks which generated helper classes the converted code needs, and emits them as text appended
 * to the converted output or as .cs files written to a folder. One static map holds an Add flag
 * per helper. AddClassToConvertedFileCollection raises the flags, and the output methods read
 * them. AppendClass clears each flag it consumes, but AddClassToDisk and
 * AddClassesToCompilationString do not, so calling AppendClass first leaves those two nothing to
 * emit. ResetClassesFlag lowers every flag.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Instant_VB
{
	// This class keeps track of the helper classes needed by the converted code
	// and adds them to the converted text or to a folder in the user's solution.
	static class HelperClassManager
	{
		/// <summary>
		/// The values are reference objects, so the output loops can change an entry's Add field
		/// while enumerating Keys without modifying the dictionary itself.
		/// </summary>
		private static Dictionary<HelperClass, HelperClassInfo> _helperClasses;
		
		static HelperClassManager() 
		{
			_helperClasses = new Dictionary<HelperClass,HelperClassInfo>();
			Initialize();
		}

		public static void Initialize() 
		{
			// Clearing first lets Initialize run more than once, since Dictionary.Add throws on a
			// key already present. Fresh info objects also drop every raised flag.
			_helperClasses.Clear();
			
			_helperClasses.Add(HelperClass.Collection, new HelperClassInfo(HelperClasses.VBCollectionClassName, HelperClasses.VBCollectionClassName + ".cs", HelperClasses.VBCollectionClassText));
			_helperClasses.Add(HelperClass.MyComputer, new HelperClassInfo(HelperClasses.MyComputerClassName, "MyComputer.cs", HelperClasses.MyComputerClassText));
			// The stored text is empty because the MyApplication code depends on the source file
			// name and is generated when it is emitted. This entry shares its class name with
			// MyApplicationPartial but has its own file name.
			_helperClasses.Add(HelperClass.MyApplication, new HelperClassInfo(HelperClasses.MyApplicationClassName, HelperClasses.MyApplicationClassName + ".cs", ""));
			_helperClasses.Add(HelperClass.MyApplicationPartial, new HelperClassInfo(HelperClasses.MyApplicationClassName, "MyApplicationPartial.cs", HelperClasses.MyApplicationPartialClassText));
			_helperClasses.Add(HelperClass.ThreadSafeObjectProvider, new HelperClassInfo(HelperClasses.ThreadSafeObjectProviderClassName, HelperClasses.ThreadSafeObjectProviderClassName + ".cs", HelperClasses.ThreadSafeObjectProviderClassText));
			_helperClasses.Add(HelperClass.ConversionHelper, new HelperClassInfo(HelperClasses.ConversionHelperClassName, HelperClasses.ConversionHelperClassName + ".cs", HelperClasses.ConversionHelperClassText));
			_helperClasses.Add(HelperClass.NumericHelper, new HelperClassInfo(HelperClasses.NumericHelperClassName, HelperClasses.NumericHelperClassName + ".cs", HelperClasses.NumericHelperClassText));
			_helperClasses.Add(HelperClass.DateHelper, new HelperClassInfo(HelperClasses.DateHelperClassName, HelperClasses.DateHelperClassName + ".cs", HelperClasses.DateHelperClassText));
			_helperClasses.Add(HelperClass.VBStrings, new HelperClassInfo(HelperClasses.VBStringsClassName, HelperClasses.VBStringsClassName + ".cs", HelperClasses.VBStringsClassText));
			_helperClasses.Add(HelperClass.VBCasting, new HelperClassInfo(HelperClasses.VBCastingClassName, HelperClasses.VBCastingClassName + ".cs", HelperClasses.VBCastingClassText));
		}

		public static void AddClassToConvertedFileCollection(HelperClass helperClass) 
		{
			if (_helperClasses.ContainsKey(helperClass))
			{
				// Add the MyComputer class only if the special functionality is being used.
				if (helperClass == HelperClass.MyComputer && !App.CodeMarkerMyApplicationStatus.MyFunctionalityDetected)
				{
					return;
				}
				// Only the flag is raised here; nothing is emitted until an output method runs. A
				// key missing from the map is ignored.
				_helperClasses[helperClass].Add = true;
				// A helper whose class name is empty is flagged but not registered for
				// compilation.
				if (ConversionOptions.CompileConvertedCode && _helperClasses[helperClass].ClassName.Length > 0)
				{
					UserCodeCompilation.AddClassToUserCodesCompilationString(_helperClasses[helperClass].ClassName);
				}
			}
		}

		/// <summary>
		/// False both for an unregistered key and for a registered key whose flag is down.
		/// </summary>
		public static bool IsHelperClassToBeAdded(HelperClass helperClass) 
		{
			return _helperClasses.ContainsKey(helperClass) && _helperClasses[helperClass].Add;
		}

		public static void ResetClassesFlag() 
		{
			foreach (HelperClass helperClass in _helperClasses.Keys)
			{
				_helperClasses[helperClass].Add = false;
			}
		}

		public static void AppendClass(ref string copyTextCheckBox)
		{
			foreach (HelperClass helperClass in _helperClasses.Keys)
			{
				if (_helperClasses[helperClass].Add)
				{
					copyTextCheckBox += Environment.NewLine + Environment.NewLine + App.CommentLinePrefix + "Helper class added by " + App.ProductName + ":";
					
					if (helperClass == HelperClass.MyApplication)
					{
						// MyApplication text is built here from the source file's name without its
						// extension, not read from the stored ClassText.
						string applicationClassName = Core.GetFileNameWithoutExtension(VBConversion.SourceFilePath);
						copyTextCheckBox += Environment.NewLine + Environment.NewLine + HelperClasses.MyApplicationClassText(applicationClassName);
					}
					else
					{
						copyTextCheckBox += Environment.NewLine + Environment.NewLine + _helperClasses[helperClass].ClassText;
					}
					// Once cleared, a second AppendClass call appends nothing until the flags are
					// raised again.
					_helperClasses[helperClass].Add = false;
				}
			}
		}

		public static void AddClassToDisk(string folderName, string projectNameSpace)
		{
			// Removes every trailing separator of one kind, so the join below adds exactly one.
			// For example, "out\\" becomes "out", and a mixed ending such as "out/\" loses only
			// its backslash.
			if (folderName.EndsWith(@"\"))
			{
				folderName = folderName.TrimEnd(new char[] { '\\' });
			}
			else if (folderName.EndsWith("/"))
			{
				folderName = folderName.TrimEnd(new char[] { '/' });
			}
			
			string destSpec;
			string classCode;
			string sourceFileName;
			foreach (HelperClass helperClass in _helperClasses.Keys)
			{
				if (_helperClasses[helperClass].Add) 
				{
					destSpec = folderName + Path.DirectorySeparatorChar + _helperClasses[helperClass].CompilationPath;
					
					if (helperClass == HelperClass.MyApplication)
					{
						sourceFileName = Core.GetFileNameWithoutExtension(VBConversion.SourceFilePath);
						classCode = HelperClasses.MyApplicationClassText(sourceFileName);
					}
					else
					{
						classCode = _helperClasses[helperClass].ClassText;
					}

					// For the My-namespace helpers, "namespace My" is placed under the project
					// namespace: "Proj" gives "namespace Proj.My". An empty project namespace
					// leaves the text unchanged.
					if (projectNameSpace.Length > 0)
					{
						if (helperClass == HelperClass.MyComputer || helperClass == HelperClass.MyApplication || helperClass == HelperClass.MyApplicationPartial)
						{
							classCode = classCode.Replace("namespace My", "namespace " + projectNameSpace + ".My");
						}
					}

					// Overwrites any existing file with the same name.
					File.WriteAllText(destSpec, classCode, Encoding.UTF8);
				}
			}
		}

		public static bool HelperClassAdded 
		{ 
			get 
			{
				foreach (HelperClass helperClass in _helperClasses.Keys)
				{
					if (_helperClasses[helperClass].Add)
					{
						return true;
					}
				}
				return false;
			} 
		}

		public static void AddClassesToCompilationString(StringBuilder userCodeFilesCompilationString)
		{
			foreach (HelperClass helperClass in _helperClasses.Keys)
			{
				if (_helperClasses[helperClass].Add)
				{
					userCodeFilesCompilationString.Append(_helperClasses[helperClass].CompileString);
				}
			}
		}

		//------ This is a subclass for current helper classes.

		private class HelperClassInfo
		{
			public bool Add;
			public string ClassName;
			public string CompilationPath;
			public string ClassText;
			public string CompileString;

			public HelperClassInfo(string className, string compilationPath, string classText)
			{
				this.ClassName = className;
				this.CompilationPath = compilationPath;
				this.ClassText = classText;
				// Built once at construction: a newline, the shared indent, then for example
				// <Compile Include="MyComputer.cs" /> for the MyComputer entry.
				this.CompileString = Environment.NewLine + UserCodeCompilation.Indent + "<Compile Include=\"" + this.CompilationPath + "\" />";
			}
		}
	}
}
