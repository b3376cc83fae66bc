using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Collects source-file entries of type _g2024 in _g153, holding each entry at most once, and
/// applies the shared and per-group lookup tables to them.
/// </summary>
internal class FileGroup : _g152
{
  /// <summary>
  /// Adds a file to the group.
  /// </summary>
  /// <param name="filePath">The path of the file.</param>
  /// <param name="option">The option passed on to the file entry.</param>
  /// <returns>true, if add file was successful, false otherwise.</returns>
  public bool AddFile(string filePath, bool option)
  {
    bool success;
    _g2024 file = new _g2024(filePath, option, out success);
    // An entry is kept only when its constructor reports success; a duplicate still returns true
    // without being added again.
    if (success && file != null)
    {
      if (!this._g153.Contains(file))
      {
        this._g153.Add(file);
      }
      return true;
    }
    return false;
  }

  /// <summary>
  /// Applies the lookup tables to every file in the group.
  /// </summary>
  public void Change()
  {
    try
    {
      if (this._g153 == null || this._g153.Count == 0)
        return;
      // Every file runs _g99 before any file receives the tables.
      foreach (_g2024 file in this._g153)
        file._g99();
      Dictionary<string, List<_g362>> globalTable = _g372.Copyright_LorriVik_g375._g128;
      Dictionary<string, List<_g362>> localTable = this._g128;
      foreach (_g2024 file in this._g153)
        file._g101(globalTable, localTable);
      // Runs once, after all files are updated; an exception before it skips it.
      this._g174();
    }
    catch (Exception)
    {
    }
  }
}
