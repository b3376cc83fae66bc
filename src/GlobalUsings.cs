// Names that other versions of the code use for types that this program holds under another name.
global using CodeLanguage = SourceLanguage;
global using Copyright_LorriVik_g0 = SourceLanguage;
global using MainForm = frmMain;
